/*
 * Builds a small setup window, derived from TrlDesk_Panel_Info, in which the user types a name for
 * a pin set and picks a pin image from a drop-down list. The constructor only assigns the window's
 * identifier and preference version. The controls are created later, when PrepareControls is
 * called with a panel and a layout. PrepareControls stacks a text box above a combo box in one
 * column, calls PrepareControls_Pins to load 335 fixed image labels, each paired with a number
 * from 0 to 334, and then selects the first entry. Validate accepts the dialog without inspecting
 * either control, and VerifyParameters performs no checks.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;                      // ROW, etc.
using System.Collections.Generic;       // List<...>

using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
	//-------------------------------------------------------------------------------------
	// Window to set up a map pin set
	//-------------------------------------------------------------------------------------
	public class TrlDesk_Compact_MappointSetup : TrlDesk_Panel_Info
	{
		// Controls
		public  ExtDesk_ComboBox                        ctlPin;
        /// <summary>
        /// Both control fields stay null until PrepareControls creates them through the layout.
        /// Anything that touches ctlPin or ctlPinSetName has to run after that point, including
        /// PrepareControls_Pins, which calls methods on ctlPin directly. Both fields are public, so
        /// code outside this class can read the chosen label and the typed set name once the window
        /// is built.
        /// </summary>
        public  ExtDesk_TextBox                         ctlPinSetName;
		//-------------------------------------------------------------------------------------
		// Constructor
		//-------------------------------------------------------------------------------------
		public TrlDesk_Compact_MappointSetup(TrlCore_Context context,Control controlOwner)
			: base(context,controlOwner)
		{
			// These are assigned after the base constructor has finished. Any code in that base
			// constructor therefore sees these members as they were before this body runs, not the
			// values set here.
			WindowId                    = 51784;
            WindowPreferenceVersion     = 1;
		}
		//-------------------------------------------------------------------------------------
		// Prepare controls
		//-------------------------------------------------------------------------------------
		protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
		{
			// Window is displayed
			Text = "Setup Map";
			
			// Every control created between OpenColumn and CloseColumn belongs to one column: the
			// set name text box on the first row and the pin combo box on the row below it.
			// OpenColumn and CloseColumn are paired, so a control added inside this block must be
			// created before CloseColumn.
			layout.OpenColumn();							// Begin column
            // Creating the text box assigns ctlPinSetName, which makes that field non-null from
            // here on. The two 100 arguments are passed to the layout as given. It is created
            // first so it sits above the combo box.
            ctlPinSetName = layout.CreateTextBox("Set Name", 100, 100);
            // Starts a new row, so the combo box that follows goes below the set name box instead
            // of beside it.
            layout.NewLine();
            layout.x += 10;
            // The combo box must exist before PrepareControls_Pins is called on the next line.
            // That method calls BeginUpdate and Add on ctlPin and would hit a null reference if
            // ctlPin were still unassigned.
            ctlPin = layout.CreateComboBox("Pin Image", 100, 100);
            // Filling has to come before SelectedIndex is set. On an empty list, index 0 is out of
            // range, and a standard Windows Forms combo box rejects it with
            // ArgumentOutOfRangeException.
            PrepareControls_Pins();     // Fill the combo box with image names
            // Index 0 is the "black pushpin" entry, whose paired number is also 0. If Add appends
            // in call order, the initial selection's position and its number agree.
            ctlPin.SelectedIndex = 0; // default to first item
            // Every label is space-padded to one common length, so a single fixed drop-down width
            // fits all of them. If a longer label is ever added, both the padding on every other
            // label and this width have to grow with it.
            ctlPin.DropDownWidth = 275; // set width to fit the longest item
			// Closes the column opened above. A control created after this line would fall outside
			// that column.
			layout.CloseColumn();							// End column

		}
        /// <summary>
        /// Loads a fixed catalogue of 335 image labels into ctlPin, one Add call per entry. Each
        /// label is paired with an integer that rises by exactly one per line, from 0 on the first
        /// call to 334 on the last. Provided Add appends, an entry's position equals its number:
        /// SelectedIndex 41 picks the entry numbered 41, "red square". The list is not cleared
        /// first, so a second call would append all 335 entries again after the existing ones.
        /// ctlPin must already have been created by PrepareControls.
        /// </summary>
        public void PrepareControls_Pins()
        {
            // Begin insert/update to combo box items
            ctlPin.BeginUpdate();
            // The try/finally makes sure the EndUpdate matching the BeginUpdate above is reached
            // even if one of the Add calls throws partway through the list.
            try
            {
                // Labels carry trailing spaces so that all of them have the same length as the
                // longest ones. A new label should be padded the same way. Numbers 0 to 7 are
                // pushpins in the colour order black, red, yellow, dark blue, blue, maroon, green,
                // purple. The tacks that follow reuse that order, so a tack's number is 8 plus its
                // colour's place: red tack is 8 + 1 = 9.
                ctlPin.Add("black pushpin                                                  ", 0);
                ctlPin.Add("red pushpin                                                    ", 1);
                ctlPin.Add("yellow pushpin                                                 ", 2);
                ctlPin.Add("dark blue pushpin                                              ", 3);
                ctlPin.Add("blue pushpin                                                   ", 4);
                ctlPin.Add("maroon pushpin                                                 ", 5);
                ctlPin.Add("green pushpin                                                  ", 6);
                ctlPin.Add("purple pushpin                                                 ", 7);
                // Tacks run from 8 to 15, in the same colour order as the pushpins directly above.
                // Purple tack is 8 + 7 = 15.
                ctlPin.Add("black tack                                                     ", 8);
                ctlPin.Add("red tack                                                       ", 9);
                ctlPin.Add("yellow tack                                                    ", 10);
                ctlPin.Add("dark blue tack                                                 ", 11);
                ctlPin.Add("blue tack                                                      ", 12);
                ctlPin.Add("maroon tack                                                    ", 13);
                ctlPin.Add("green tack                                                     ", 14);
                ctlPin.Add("purple tack                                                    ", 15);
                // Circles, squares and triangles use a second colour order: black, red, yellow,
                // white, blue, turquoise, green, purple. Each shape has a block of eight small
                // ones followed by a block of eight full-size ones. Small circles start at 16,
                // circles at 24, small squares at 32, squares at 40, small triangles at 48 and
                // triangles at 56. Small blue circle is 16 + 4 = 20.
                ctlPin.Add("small black circle                                             ", 16);
                ctlPin.Add("small red circle                                               ", 17);
                ctlPin.Add("small yellow circle                                            ", 18);
                ctlPin.Add("small white circle                                             ", 19);
                ctlPin.Add("small blue circle                                              ", 20);
                ctlPin.Add("small turquoise circle                                         ", 21);
                ctlPin.Add("small green circle                                             ", 22);
                ctlPin.Add("small purple circle                                            ", 23);
                // Full-size circles run from 24 to 31 in the second colour order. Yellow circle is
                // 24 + 2 = 26.
                ctlPin.Add("black circle                                                   ", 24);
                ctlPin.Add("red circle                                                     ", 25);
                ctlPin.Add("yellow circle                                                  ", 26);
                ctlPin.Add("white circle                                                   ", 27);
                ctlPin.Add("blue circle                                                    ", 28);
                ctlPin.Add("turquoise circle                                               ", 29);
                ctlPin.Add("green circle                                                   ", 30);
                ctlPin.Add("purple circle                                                  ", 31);
                // Small squares run from 32 to 39. Small turquoise square is 32 + 5 = 37.
                ctlPin.Add("small black square                                             ", 32);
                ctlPin.Add("small red square                                               ", 33);
                ctlPin.Add("small yellow square                                            ", 34);
                ctlPin.Add("small white square                                             ", 35);
                ctlPin.Add("small blue square                                              ", 36);
                ctlPin.Add("small turquoise square                                         ", 37);
                ctlPin.Add("small green square                                             ", 38);
                ctlPin.Add("small purple square                                            ", 39);
                // Full-size squares run from 40 to 47. White square is 40 + 3 = 43.
                ctlPin.Add("black square                                                   ", 40);
                ctlPin.Add("red square                                                     ", 41);
                ctlPin.Add("yellow square                                                  ", 42);
                ctlPin.Add("white square                                                   ", 43);
                ctlPin.Add("blue square                                                    ", 44);
                ctlPin.Add("turquoise square                                               ", 45);
                ctlPin.Add("green square                                                   ", 46);
                ctlPin.Add("purple square                                                  ", 47);
                // Small triangles run from 48 to 55. Small green triangle is 48 + 6 = 54.
                ctlPin.Add("small black triangle                                           ", 48);
                ctlPin.Add("small red triangle                                             ", 49);
                ctlPin.Add("small yellow triangle                                          ", 50);
                ctlPin.Add("small white triangle                                           ", 51);
                ctlPin.Add("small blue triangle                                            ", 52);
                ctlPin.Add("small turquoise triangle                                       ", 53);
                ctlPin.Add("small green triangle                                           ", 54);
                ctlPin.Add("small purple triangle                                          ", 55);
                // Full-size triangles run from 56 to 63, which closes the patterned shape blocks.
                // Purple triangle is 56 + 7 = 63.
                ctlPin.Add("black triangle                                                 ", 56);
                ctlPin.Add("red triangle                                                   ", 57);
                ctlPin.Add("yellow triangle                                                ", 58);
                ctlPin.Add("white triangle                                                 ", 59);
                ctlPin.Add("blue triangle                                                  ", 60);
                ctlPin.Add("turquoise triangle                                             ", 61);
                ctlPin.Add("green triangle                                                 ", 62);
                ctlPin.Add("purple triangle                                                ", 63);
                // From 64 onward the entries no longer follow a shape-and-colour pattern. Each
                // label and number pair stands on its own, so an entry's number has to be found by
                // its label rather than worked out.
                ctlPin.Add("purple formýe cross                                            ", 64);
                ctlPin.Add("black formýe cross                                             ", 65);
                ctlPin.Add("black helicopter (heliport)                                    ", 66);
                ctlPin.Add("white satellite                                                ", 67);
                ctlPin.Add("white text balloon                                             ", 68);
                ctlPin.Add("red Do Not Enter sign                                          ", 69);
                ctlPin.Add("red Prohibited sign                                            ", 70);
                ctlPin.Add("camera (scenic area)                                           ", 71);
                ctlPin.Add("dark blue building                                             ", 72);
                ctlPin.Add("maroon building with flag                                      ", 73);
                ctlPin.Add("black building                                                 ", 74);
                ctlPin.Add("purple building                                                ", 75);
                ctlPin.Add("white stadium (arena)                                          ", 76);
                ctlPin.Add("white block house                                              ", 77);
                ctlPin.Add("maroon house                                                   ", 78);
                ctlPin.Add("dark blue house                                                ", 79);
                ctlPin.Add("white steam ship                                               ", 80);
                ctlPin.Add("black steam train                                              ", 81);
                ctlPin.Add("red car                                                        ", 82);
                ctlPin.Add("blue car                                                       ", 83);
                ctlPin.Add("green car                                                      ", 84);
                ctlPin.Add("red truck                                                      ", 85);
                ctlPin.Add("blue truck                                                     ", 86);
                ctlPin.Add("green truck                                                    ", 87);
                ctlPin.Add("taxi sign (taxi stand)                                         ", 88);
                ctlPin.Add("purple airplane (airport)                                      ", 89);
                ctlPin.Add("purple airplane sign (airport)                                 ", 90);
                ctlPin.Add("dark blue sailboat sign (sailboating)                          ", 91);
                ctlPin.Add("green tree sign (forest, park)                                 ", 92);
                ctlPin.Add("maroon walking sign (pedestrian)                               ", 93);
                ctlPin.Add("green hiking sign                                              ", 94);
                ctlPin.Add("maroon information sign                                        ", 95);
                ctlPin.Add("purple tornado sign                                            ", 96);
                ctlPin.Add("maroon volcano sign                                            ", 97);
                ctlPin.Add("dark blue rain sign                                            ", 98);
                ctlPin.Add("purple snow sign                                               ", 99);
                ctlPin.Add("maroon lightning sign                                          ", 100);
                ctlPin.Add("dark blue sunshine sign                                        ", 101);
                ctlPin.Add("dark blue sun and cloud sign                                   ", 102);
                ctlPin.Add("green mountain pass sign (mountain stream, mountain trail)     ", 103);
                ctlPin.Add("blue bed sign (lodging, hotel, motel)                          ", 104);
                ctlPin.Add("dark blue house sign                                           ", 105);
                ctlPin.Add("dark blue building with flag sign                              ", 106);
                ctlPin.Add("public three flags sign (fairgrounds)                          ", 107);
                ctlPin.Add("red fish sign (aquarium, fishing)                              ", 108);
                ctlPin.Add("dark blue barn and silo sign (farm)                            ", 109);
                ctlPin.Add("purple circus tent sign (circus)                               ", 110);
                ctlPin.Add("dark blue castle sign                                          ", 111);
                ctlPin.Add("green check mark sign                                          ", 112);
                ctlPin.Add("maroon cross mark sign                                         ", 113);
                ctlPin.Add("green bridge sign                                              ", 114);
                ctlPin.Add("flat red building sign (civic center)                          ", 115);
                ctlPin.Add("red building sign (convention center)                          ", 116);
                ctlPin.Add("red building with tower sign (city hall)                       ", 117);
                ctlPin.Add("purple building with flag sign (school)                        ", 118);
                ctlPin.Add("purple cross sign (hospital, first aid)                        ", 119);
                ctlPin.Add("white on black up arrow sign (north)                           ", 120);
                ctlPin.Add("white on black down arrow sign (south)                         ", 121);
                ctlPin.Add("white on black left arrow sign (west)                          ", 122);
                ctlPin.Add("white on black right arrow sign (east)                         ", 123);
                ctlPin.Add("three green circling arrows sign (roundabout, turnabout)       ", 124);
                ctlPin.Add("maroon steaming cup sign (coffee shop, rest shop)              ", 125);
                ctlPin.Add("yellow on black hazard sign                                    ", 126);
                ctlPin.Add("red grocery cart sign (grocery store sign)                     ", 127);
                ctlPin.Add("white on black diagonal upper right arrow sign (northeast)     ", 128);
                ctlPin.Add("white on black diagonal upper left arrow sign (northwest)      ", 129);
                ctlPin.Add("white on black diagonal lower right arrow sign (southeast)     ", 130);
                ctlPin.Add("white on black diagonal lower left arrow sign (southwest)      ", 131);
                ctlPin.Add("traffic light                                                  ", 132);
                ctlPin.Add("red stop sign                                                  ", 133);
                ctlPin.Add("no right turn sign                                             ", 134);
                ctlPin.Add("no left turn sign                                              ", 135);
                // Fork and knife signs appear in two groups of four colours, 136 to 139 here and
                // 144 to 147 further down, with other signs between them. The numbers keep one
                // rising sequence regardless of what the labels describe.
                ctlPin.Add("green fork and knife sign (food, restaurant)                   ", 136);
                ctlPin.Add("red fork and knife sign (food, restaurant)                     ", 137);
                ctlPin.Add("blue fork and knife sign (food, restaurant)                    ", 138);
                ctlPin.Add("black fork and knife sign (food, restaurant)                   ", 139);
                ctlPin.Add("red monument sign (museum)                                     ", 140);
                ctlPin.Add("green leaf sign (arboretum, garden)                            ", 141);
                ctlPin.Add("purple gas pump sign (gas station)                             ", 142);
                ctlPin.Add("purple wrench sign (auto services, mechanic)                   ", 143);
                ctlPin.Add("yellow fork and knife sign (food, restaurant)                  ", 144);
                ctlPin.Add("maroon fork and knife sign (food, restaurant)                  ", 145);
                ctlPin.Add("teal fork and knife sign (food, restaurant)                    ", 146);
                ctlPin.Add("purple fork and knife sign (food, restaurant)                  ", 147);
                ctlPin.Add("red skiing sign (ski area)                                     ", 148);
                ctlPin.Add("red elephant sign (zoo)                                        ", 149);
                ctlPin.Add("red film strip sign (cinema)                                   ", 150);
                ctlPin.Add("purple emergency vehicle sign (police)                         ", 151);
                ctlPin.Add("dark blue laboratory sign (pharmacy)                           ", 152);
                ctlPin.Add("blue tent sign (camping, campground)                           ", 153);
                ctlPin.Add("purple ferry sign (ferry terminal)                             ", 154);
                ctlPin.Add("red fountain sign (attraction, tourist facility)               ", 155);
                ctlPin.Add("dark blue windmill sign                                        ", 156);
                ctlPin.Add("green horned animal sign (wildlife area)                       ", 157);
                ctlPin.Add("dark blue right arrow (east)                                   ", 158);
                ctlPin.Add("purple baseball sign (baseball field)                          ", 159);
                ctlPin.Add("red graphic sign (art gallery)                                 ", 160);
                ctlPin.Add("purple whale sign (whale watching)                             ", 161);
                ctlPin.Add("purple two shoe prints sign                                    ", 162);
                ctlPin.Add("dark blue person with ball sign (soccer)                       ", 163);
                ctlPin.Add("dark blue cricket wicket                                       ", 164);
                ctlPin.Add("dark blue duck sign (bird watching, duck area)                 ", 165);
                ctlPin.Add("red stadium (arena)                                            ", 166);
                ctlPin.Add("dark blue binocularas (scenic outlook)                         ", 167);
                ctlPin.Add("purple bicycle sign (cycling, bicycle trail)                   ", 168);
                ctlPin.Add("dark blue radio tower sign (emergency radio services)          ", 169);
                ctlPin.Add("green running dog (off-leash area)                             ", 170);
                ctlPin.Add("purple musical note sign (symphony, concert hall)              ", 171);
                ctlPin.Add("purple racket and ball sign (tennis courts)                    ", 172);
                ctlPin.Add("purple Border Crossing sign                                    ", 173);
                ctlPin.Add("dark blue clothes hanger sign (laundry, dry cleaner)           ", 174);
                ctlPin.Add("red putting green sign (golf course, putting green)            ", 175);
                ctlPin.Add("white on black skull and crossbones sign (poison)              ", 176);
                ctlPin.Add("red beer mug sign (pub, nightclub, tavern)                     ", 177);
                ctlPin.Add("red glass and bottle sign (bar, winery)                        ", 178);
                ctlPin.Add("purple automobile and bus sign (Park and Ride area)            ", 179);
                ctlPin.Add("purple bus sign (bus stop, bus station)                        ", 180);
                ctlPin.Add("purple automobile sign (car rental)                            ", 181);
                ctlPin.Add("purple train sign (train station)                              ", 182);
                ctlPin.Add("blue train (subway station)                                    ", 183);
                ctlPin.Add("maroon telephone sign                                          ", 184);
                ctlPin.Add("purple dollar sign (currency exchange, bank, ATM)              ", 185);
                ctlPin.Add("purple anchor sign (marina)                                    ", 186);
                ctlPin.Add("red picnic table sign (picnic area, rest stop)                 ", 187);
                ctlPin.Add("dark blue wrapped present (gift shop)                          ", 188);
                ctlPin.Add("purple postal letter sign (Post Office)                        ", 189);
                ctlPin.Add("red open book sign (library)                                   ", 190);
                ctlPin.Add("purple horse sign (stables, riding area)                       ", 191);
                ctlPin.Add("purple hand sign                                               ", 192);
                ctlPin.Add("purple shoe print sign                                         ", 193);
                ctlPin.Add("green clock sign                                               ", 194);
                ctlPin.Add("marroon missile sign (war zone, target practice)               ", 195);
                ctlPin.Add("maroon explosion sign (war zone, target practice)              ", 196);
                ctlPin.Add("maroon cannon sign (military monument, military base)          ", 197);
                ctlPin.Add("maroon tank sign (war zone, target practice)                   ", 198);
                ctlPin.Add("maroon soldier sign (guard)                                    ", 199);
                ctlPin.Add("yellow on black happy face sign                                ", 200);
                ctlPin.Add("yellow on black sad face sign                                  ", 201);
                ctlPin.Add("dark blue face sign                                            ", 202);
                ctlPin.Add("purple smiling face sign                                       ", 203);
                ctlPin.Add("red mask sign (theater, performing arts)                       ", 204);
                ctlPin.Add("dark blue children sign (playground)                           ", 205);
                ctlPin.Add("dark blue man sign (men's restrooms)                           ", 206);
                ctlPin.Add("dark blue woman sign (women's restrooms)                       ", 207);
                // White numbers in maroon circles from 1 to 20 run from 208 to 227, so circle n
                // has the number 207 + n. Circle 9 is 216. Numbers 21 to 50 come later, after the
                // letters.
                ctlPin.Add("white 1 in maroon circle                                       ", 208);
                ctlPin.Add("white 2 in maroon circle                                       ", 209);
                ctlPin.Add("white 3 in maroon circle                                       ", 210);
                ctlPin.Add("white 4 in maroon circle                                       ", 211);
                ctlPin.Add("white 5 in maroon circle                                       ", 212);
                ctlPin.Add("white 6 in maroon circle                                       ", 213);
                ctlPin.Add("white 7 in maroon circle                                       ", 214);
                ctlPin.Add("white 8 in maroon circle                                       ", 215);
                ctlPin.Add("white 9 in maroon circle                                       ", 216);
                ctlPin.Add("white 10 in maroon circle                                      ", 217);
                ctlPin.Add("white 11 in maroon circle                                      ", 218);
                ctlPin.Add("white 12 in maroon circle                                      ", 219);
                ctlPin.Add("white 13 in maroon circle                                      ", 220);
                ctlPin.Add("white 14 in maroon circle                                      ", 221);
                ctlPin.Add("white 15 in maroon circle                                      ", 222);
                ctlPin.Add("white 16 in maroon circle                                      ", 223);
                ctlPin.Add("white 17 in maroon circle                                      ", 224);
                ctlPin.Add("white 18 in maroon circle                                      ", 225);
                ctlPin.Add("white 19 in maroon circle                                      ", 226);
                ctlPin.Add("white 20 in maroon circle                                      ", 227);
                // Letters A to Z run from 228 to 253: 228 plus the letter's place in the alphabet
                // counted from zero. M, the thirteenth letter, is 228 + 12 = 240.
                ctlPin.Add("white italic A in purple square                                ", 228);
                ctlPin.Add("white italic B in purple square                                ", 229);
                ctlPin.Add("white italic C in purple square                                ", 230);
                ctlPin.Add("white italic D in purple square                                ", 231);
                ctlPin.Add("white italic E in purple square                                ", 232);
                ctlPin.Add("white italic F in purple square                                ", 233);
                ctlPin.Add("white italic G in purple square                                ", 234);
                ctlPin.Add("white italic H in purple square                                ", 235);
                ctlPin.Add("white italic I in purple square                                ", 236);
                ctlPin.Add("white italic J in purple square                                ", 237);
                ctlPin.Add("white italic K in purple square                                ", 238);
                ctlPin.Add("white italic L in purple square                                ", 239);
                ctlPin.Add("white italic M in purple square                                ", 240);
                ctlPin.Add("white italic N in purple square                                ", 241);
                ctlPin.Add("white italic O in purple square                                ", 242);
                ctlPin.Add("white italic P in purple square                                ", 243);
                ctlPin.Add("white italic Q in purple square                                ", 244);
                ctlPin.Add("white italic R in purple square                                ", 245);
                ctlPin.Add("white italic S in purple square                                ", 246);
                ctlPin.Add("white italic T in purple square                                ", 247);
                ctlPin.Add("white italic U in purple square                                ", 248);
                ctlPin.Add("white italic V in purple square                                ", 249);
                ctlPin.Add("white italic W in purple square                                ", 250);
                ctlPin.Add("white italic X in purple square                                ", 251);
                ctlPin.Add("white italic Y in purple square                                ", 252);
                ctlPin.Add("white italic Z in purple square                                ", 253);
                // The question mark and exclamation point take 254 and 255. They sit between the
                // letter block and the second run of numbered circles.
                ctlPin.Add("white question mark in maroon square                           ", 254);
                ctlPin.Add("white exclamation point in maroon square                       ", 255);
                // Numbered circles 21 to 50 resume here, so in this run circle n has the number
                // 235 + n. Circle 21 is 256 and circle 50 is 285. The jump from 227 to 256 means
                // circles 20 and 21 are not neighbours in the list.
                ctlPin.Add("white 21 in maroon circle                                      ", 256);
                ctlPin.Add("white 22 in maroon circle                                      ", 257);
                ctlPin.Add("white 23 in maroon circle                                      ", 258);
                ctlPin.Add("white 24 in maroon circle                                      ", 259);
                ctlPin.Add("white 25 in maroon circle                                      ", 260);
                ctlPin.Add("white 26 in maroon circle                                      ", 261);
                ctlPin.Add("white 27 in maroon circle                                      ", 262);
                ctlPin.Add("white 28 in maroon circle                                      ", 263);
                ctlPin.Add("white 29 in maroon circle                                      ", 264);
                ctlPin.Add("white 30 in maroon circle                                      ", 265);
                ctlPin.Add("white 31 in maroon circle                                      ", 266);
                ctlPin.Add("white 32 in maroon circle                                      ", 267);
                ctlPin.Add("white 33 in maroon circle                                      ", 268);
                ctlPin.Add("white 34 in maroon circle                                      ", 269);
                ctlPin.Add("white 35 in maroon circle                                      ", 270);
                ctlPin.Add("white 36 in maroon circle                                      ", 271);
                ctlPin.Add("white 37 in maroon circle                                      ", 272);
                ctlPin.Add("white 38 in maroon circle                                      ", 273);
                ctlPin.Add("white 39 in maroon circle                                      ", 274);
                ctlPin.Add("white 40 in maroon circle                                      ", 275);
                ctlPin.Add("white 41 in maroon circle                                      ", 276);
                ctlPin.Add("white 42 in maroon circle                                      ", 277);
                ctlPin.Add("white 43 in maroon circle                                      ", 278);
                ctlPin.Add("white 44 in maroon circle                                      ", 279);
                ctlPin.Add("white 45 in maroon circle                                      ", 280);
                ctlPin.Add("white 46 in maroon circle                                      ", 281);
                ctlPin.Add("white 47 in maroon circle                                      ", 282);
                ctlPin.Add("white 48 in maroon circle                                      ", 283);
                ctlPin.Add("white 49 in maroon circle                                      ", 284);
                ctlPin.Add("white 50 in maroon circle                                      ", 285);
                // Flags run from 286 to 293 and return to the colour order used for circles,
                // squares and triangles. Blue flag is 286 + 4 = 290.
                ctlPin.Add("black flag                                                     ", 286);
                ctlPin.Add("red flag                                                       ", 287);
                ctlPin.Add("yellow flag                                                    ", 288);
                ctlPin.Add("white flag                                                     ", 289);
                ctlPin.Add("blue flag                                                      ", 290);
                ctlPin.Add("turquoise flag                                                 ", 291);
                ctlPin.Add("green flag                                                     ", 292);
                ctlPin.Add("purple flag                                                    ", 293);
                // From 294 to the end, entries are again individual symbols without a colour
                // pattern.
                ctlPin.Add("purple euro sign                                               ", 294);
                ctlPin.Add("purple yen sign                                                ", 295);
                ctlPin.Add("red truck with ladder (fire truck)                             ", 296);
                ctlPin.Add("white truck with red cross (emergency vehicle, ambulance)      ", 297);
                ctlPin.Add("red cross sign (medical care)                                  ", 298);
                ctlPin.Add("red crescent sign (medical care)                               ", 299);
                ctlPin.Add("blue H on white background sign (hospital)                     ", 300);
                ctlPin.Add("white H on blue background sign (hospital)                     ", 301);
                // This label and the next one carry no trailing spaces. They are the longest
                // labels, and their length is the width every other label is padded to.
                ctlPin.Add("blue person in wheelchair on white background (handicap access)", 302);
                ctlPin.Add("white person in wheelchair on blue background (handicap access)", 303);
                ctlPin.Add("person in wheelchair (handicap access)                         ", 304);
                ctlPin.Add("boat launch                                                    ", 305);
                ctlPin.Add("boat (boat rental)                                             ", 306);
                ctlPin.Add("tent (campground)                                              ", 307);
                ctlPin.Add("person in canoe (canoe launch)                                 ", 308);
                ctlPin.Add("fuel pump (fuel, gas, petrol)                                  ", 309);
                ctlPin.Add("fish (fishing)                                                 ", 310);
                ctlPin.Add("fork and knife (food services)                                 ", 311);
                ctlPin.Add("people with walking stick (trail)                              ", 312);
                ctlPin.Add("white i in black circle (information)                          ", 313);
                ctlPin.Add("person in bed (lodging)                                        ", 314);
                ctlPin.Add("anchor (marina)                                                ", 315);
                ctlPin.Add("black cross (medical care)                                     ", 316);
                ctlPin.Add("black P (parking)                                              ", 317);
                ctlPin.Add("picnic table (picnic area)                                     ", 318);
                ctlPin.Add("building with flag (ranger station)                            ", 319);
                ctlPin.Add("female and male separated by a bar (restrooms)                 ", 320);
                ctlPin.Add("black dots in triangular shape (ruins)                         ", 321);
                ctlPin.Add("sundries (store)                                               ", 322);
                ctlPin.Add("person swimming                                                ", 323);
                ctlPin.Add("telephone                                                      ", 324);
                ctlPin.Add("black dot (visitors center)                                    ", 325);
                ctlPin.Add("green tree (park)                                              ", 326);
                ctlPin.Add("blue horizontal lines in inverted triangular shape (waterfall) ", 327);
                ctlPin.Add("dark blue airplane on white circle (international airport)     ", 328);
                ctlPin.Add("dark blue fighter jet (military airfield)                      ", 329);
                ctlPin.Add("dark blue airplane (airport, airfield)                         ", 330);
                ctlPin.Add("dark blue seaplane                                             ", 331);
                ctlPin.Add("dark blue helicopter (heliport)                                ", 332);
                ctlPin.Add("blue ferry                                                     ", 333);
                // 334 is the last number, which makes 335 entries counting from 0. An entry added
                // after this line would take 335 to keep the sequence unbroken, so position and
                // number keep matching.
                ctlPin.Add("dark blue lighthouse                                           ", 334);
            }
            finally
            {
                // This runs whether or not every Add succeeded. A failure partway through still
                // reaches EndUpdate, leaving the combo box with whichever entries were added
                // before the failure.
                ctlPin.EndUpdate(); // End update to combo box items
            }
        }
		//-------------------------------------------------------------------------------------
		// Validate
		//-------------------------------------------------------------------------------------
		protected override DialogResult Validate(object sender,EventArgs evArgs)
		{
			// The dialog is accepted as it stands. Neither the set name nor the selected pin is
			// read here, so an empty name or any selection still yields DialogResult.OK.
			return(DialogResult.OK);
		}

		//-------------------------------------------------------------------------------------
		// Verify parameters (throw abend if problem found)
		//-------------------------------------------------------------------------------------
		public override void VerifyParameters()
		{
		}
	}
}
