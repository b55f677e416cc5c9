namespace TrlDeskNet {
	public class TrlDesk_Test {
		public TrlDesk_Test() { }

		public void TestMethod() {
		}
	} //TrlDesk_Test
}
