/*
 * Adds a Deregister extension method on control collections whose body is empty.
 */
namespace ExtDeskNet
{
    using System.Windows.Forms;
    public static class ExtDesk_ControlCollection_ExtensionMethods
    {
        public static void Deregister(this Control.ControlCollection controlcollection)
        {
        }
    }
}
