/*
 * Holds one display label for each column in a long, fixed list, and takes the label texts from
 * the custom column label table of the context's database. Every label property is lazily backed:
 * if it is read before anything is assigned, it builds an ExtCore_SmartLabel named after the
 * property and caches it, so a read never returns null. GetLabel (blocking) or GetLabelMobile
 * (awaitable) must run first. Either one creates and configures the sqlcustomcolumnlabel table
 * object once, reloads its rows ordered by LabelId, and then calls FindLabels. FindLabels looks up
 * most properties by a numeric label id, uses some ids for two properties, makes Voter_Voter share
 * VoterTitleRegistry, and writes a few titles into context.global.
 */
using System;
using System.Threading.Tasks;

/// <summary>
/// Primary database label support
/// </summary>

namespace TrlCore
{
    /// <summary>
    /// The constructor needs only the context. The table object in sqlcustomcolumnlabel is built
    /// later by GetLabel or GetLabelMobile. FindLabels cannot run until one of them, or an outside
    /// assignment, has set that object, because every lookup it makes calls a method on it.
    /// </summary>
    public class TrlCore_Global_Label
    {
        public TrlCore_Context context { get; set; }  // object will always know its containing database
        /// <summary>
        /// Null after construction. GetLabel and GetLabelMobile each create it on first use and
        /// reuse it on later calls, skipping column selection. A caller may also assign one through
        /// this public setter; both methods then skip their setup block and only reload it.
        /// FindLabels calls FindLabel on it for nearly every property, so it must be set and loaded
        /// first.
        /// </summary>
        public TrlCore_SqlTable_CustomColumnLabel sqlcustomcolumnlabel { get; set; }

        /// <summary>
        /// Backing stores for the lazy address properties below. A null field means no label has
        /// been chosen yet. The matching getter then builds a default label from the context and
        /// the property's own name and stores it here, so a second read returns the same object.
        /// </summary>
        private ExtCore.ExtCore_SmartLabel _Address_CD;
        private ExtCore.ExtCore_SmartLabel _Address_County;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField1;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField10;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField11;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField12;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField13;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField14;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField15;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField2;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField3;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField4;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField5;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField6;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField7;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField8;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictField9;
        private ExtCore.ExtCore_SmartLabel _Address_DistrictFieldTab;
        private ExtCore.ExtCore_SmartLabel _Address_LD;
        private ExtCore.ExtCore_SmartLabel _Address_PrecinctCode;
        private ExtCore.ExtCore_SmartLabel _Address_PrecinctName;
        private ExtCore.ExtCore_SmartLabel _Address_SD;
        private ExtCore.ExtCore_SmartLabel _Address_UserField01;
        private ExtCore.ExtCore_SmartLabel _Address_UserField02;
        private ExtCore.ExtCore_SmartLabel _Address_UserField03;
        private ExtCore.ExtCore_SmartLabel _Address_UserField04;
        private ExtCore.ExtCore_SmartLabel _Address_UserField05;
        private ExtCore.ExtCore_SmartLabel _Address_UserField06;
        private ExtCore.ExtCore_SmartLabel _Address_UserField07;
        private ExtCore.ExtCore_SmartLabel _Address_UserField08;
        private ExtCore.ExtCore_SmartLabel _Address_UserField09;
        private ExtCore.ExtCore_SmartLabel _Address_UserField10;
        private ExtCore.ExtCore_SmartLabel _Address_UserField11;
        private ExtCore.ExtCore_SmartLabel _Address_UserField12;
        private ExtCore.ExtCore_SmartLabel _Address_UserField13;
        private ExtCore.ExtCore_SmartLabel _Address_UserField14;
        private ExtCore.ExtCore_SmartLabel _Address_UserField15;
        private ExtCore.ExtCore_SmartLabel _Address_UserField16;
        private ExtCore.ExtCore_SmartLabel _Address_UserField17;
        private ExtCore.ExtCore_SmartLabel _Address_UserField18;
        private ExtCore.ExtCore_SmartLabel _Address_UserField19;
        private ExtCore.ExtCore_SmartLabel _Address_UserField20;
        private ExtCore.ExtCore_SmartLabel _Address_UserField21;
        private ExtCore.ExtCore_SmartLabel _Address_UserField22;
        private ExtCore.ExtCore_SmartLabel _Address_UserField23;
        private ExtCore.ExtCore_SmartLabel _Address_UserField24;
        private ExtCore.ExtCore_SmartLabel _Address_UserField25;
        private ExtCore.ExtCore_SmartLabel _Address_UserField26;
        private ExtCore.ExtCore_SmartLabel _Address_UserField27;
        private ExtCore.ExtCore_SmartLabel _Address_UserField28;
        private ExtCore.ExtCore_SmartLabel _Address_UserField29;
        private ExtCore.ExtCore_SmartLabel _Address_UserField30;
        private ExtCore.ExtCore_SmartLabel _Address_UserField31;
        private ExtCore.ExtCore_SmartLabel _Address_UserField32;
        private ExtCore.ExtCore_SmartLabel _Address_UserField33;
        private ExtCore.ExtCore_SmartLabel _Address_UserField34;
        private ExtCore.ExtCore_SmartLabel _Address_UserField35;
        private ExtCore.ExtCore_SmartLabel _Address_UserField36;
        private ExtCore.ExtCore_SmartLabel _Address_UserField37;
        private ExtCore.ExtCore_SmartLabel _Address_UserField38;
        private ExtCore.ExtCore_SmartLabel _Address_UserField39;
        private ExtCore.ExtCore_SmartLabel _Address_UserField40;
        private ExtCore.ExtCore_SmartLabel _Address_UserField41;
        private ExtCore.ExtCore_SmartLabel _Address_UserField42;
        private ExtCore.ExtCore_SmartLabel _Address_UserField43;
        private ExtCore.ExtCore_SmartLabel _Address_UserField44;
        private ExtCore.ExtCore_SmartLabel _Address_UserField45;
        private ExtCore.ExtCore_SmartLabel _Address_UserField46;
        private ExtCore.ExtCore_SmartLabel _Address_UserField47;
        private ExtCore.ExtCore_SmartLabel _Address_UserField48;
        private ExtCore.ExtCore_SmartLabel _Address_UserField49;
        private ExtCore.ExtCore_SmartLabel _Address_UserField50;
        private ExtCore.ExtCore_SmartLabel _Address_UserField51;
        private ExtCore.ExtCore_SmartLabel _Address_UserField52;
        private ExtCore.ExtCore_SmartLabel _Address_UserField53;
        private ExtCore.ExtCore_SmartLabel _Address_UserField54;
        private ExtCore.ExtCore_SmartLabel _Address_UserField55;
        private ExtCore.ExtCore_SmartLabel _Address_UserField56;
        private ExtCore.ExtCore_SmartLabel _Address_UserField57;
        private ExtCore.ExtCore_SmartLabel _Address_UserField58;
        private ExtCore.ExtCore_SmartLabel _Address_UserField59;
        private ExtCore.ExtCore_SmartLabel _Address_UserField60;
        private ExtCore.ExtCore_SmartLabel _Address_Ward;
        private ExtCore.ExtCore_SmartLabel _Address_District;

        /// <summary>
        /// FindLabels fills this with FindLabel(46707, ...), the same id it passes one call earlier
        /// for Card_Lawn_CD. These are two separate calls, so whether both properties end up
        /// holding one object depends on FindLabel.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_CD
        {
            // Lazy read. On a fresh instance, reading Address_CD finds the field null, constructs
            // ExtCore_SmartLabel(context, "Address_CD"), stores it and returns it. A second read
            // finds the stored object and returns it without building another. The context used is
            // whatever the context property holds at that first read, not at construction.
            get
            {
                // The 'is object' pattern is a plain null test, and it runs on every read. A null
                // assigned through the setter therefore does not stick: the next read replaces it
                // with a fresh name-based label, so this getter never returns null.
                if (_Address_CD is object)
                    return _Address_CD;
                else
                    return _Address_CD = new ExtCore.ExtCore_SmartLabel(context, "Address_CD");
            }

            // Stores the value as given, with no check, so it can overwrite a default label built
            // by an earlier read; FindLabels installs the looked-up label this way. Assigning null
            // clears the cache, and the default comes back on the next read.
            set
            {
                _Address_CD = value;
            }
        }

        /// <summary>
        /// FindLabels loads this with id 46706. A read before that returns the default label named
        /// Address_County.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_County
        {
            get
            {
                if (_Address_County is object)
                    return _Address_County;
                else
                    return _Address_County = new ExtCore.ExtCore_SmartLabel(context, "Address_County");
            }

            set
            {
                _Address_County = value;
            }
        }

        /// <summary>
        /// Loaded by FindLabels with id 46957. The fifteen numbered district field labels use
        /// consecutive ids, field n taking 46956 + n, so field 1 gets 46957 and field 15 gets
        /// 46971.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField1
        {
            get
            {
                if (_Address_DistrictField1 is object)
                    return _Address_DistrictField1;
                else
                    return _Address_DistrictField1 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField1");
            }

            set
            {
                _Address_DistrictField1 = value;
            }
        }

        /// <summary>
        /// Loaded with 46966 (46956 + 10). It is declared here between field 1 and field 2, but
        /// FindLabels assigns the district fields in numeric order from 1 to 15.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField10
        {
            get
            {
                if (_Address_DistrictField10 is object)
                    return _Address_DistrictField10;
                else
                    return _Address_DistrictField10 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField10");
            }

            set
            {
                _Address_DistrictField10 = value;
            }
        }

        /// <summary>
        /// Loaded with 46967 (46956 + 11) by FindLabels. Before that call, the getter's default
        /// uses the name Address_DistrictField11.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField11
        {
            get
            {
                if (_Address_DistrictField11 is object)
                    return _Address_DistrictField11;
                else
                    return _Address_DistrictField11 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField11");
            }

            set
            {
                _Address_DistrictField11 = value;
            }
        }

        /// <summary>
        /// FindLabels assigns the label for id 46968 here, which is 46956 + 12.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField12
        {
            get
            {
                if (_Address_DistrictField12 is object)
                    return _Address_DistrictField12;
                else
                    return _Address_DistrictField12 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField12");
            }

            set
            {
                _Address_DistrictField12 = value;
            }
        }

        /// <summary>
        /// Receives FindLabel(46969, ...) during FindLabels; 46956 + 13 = 46969.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField13
        {
            get
            {
                if (_Address_DistrictField13 is object)
                    return _Address_DistrictField13;
                else
                    return _Address_DistrictField13 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField13");
            }

            set
            {
                _Address_DistrictField13 = value;
            }
        }

        /// <summary>
        /// Receives the label for id 46970 (46956 + 14).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField14
        {
            get
            {
                if (_Address_DistrictField14 is object)
                    return _Address_DistrictField14;
                else
                    return _Address_DistrictField14 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField14");
            }

            set
            {
                _Address_DistrictField14 = value;
            }
        }

        /// <summary>
        /// Last of the numbered district fields: id 46971 (46956 + 15), one below the id FindLabels
        /// uses for Address_DistrictFieldTab.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField15
        {
            get
            {
                if (_Address_DistrictField15 is object)
                    return _Address_DistrictField15;
                else
                    return _Address_DistrictField15 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField15");
            }

            set
            {
                _Address_DistrictField15 = value;
            }
        }

        /// <summary>
        /// Loaded with 46958, that is 46956 + 2.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField2
        {
            get
            {
                if (_Address_DistrictField2 is object)
                    return _Address_DistrictField2;
                else
                    return _Address_DistrictField2 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField2");
            }

            set
            {
                _Address_DistrictField2 = value;
            }
        }

        /// <summary>
        /// Loaded with 46959 (46956 + 3).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField3
        {
            get
            {
                if (_Address_DistrictField3 is object)
                    return _Address_DistrictField3;
                else
                    return _Address_DistrictField3 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField3");
            }

            set
            {
                _Address_DistrictField3 = value;
            }
        }

        /// <summary>
        /// FindLabels assigns the label for id 46960 (46956 + 4).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField4
        {
            get
            {
                if (_Address_DistrictField4 is object)
                    return _Address_DistrictField4;
                else
                    return _Address_DistrictField4 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField4");
            }

            set
            {
                _Address_DistrictField4 = value;
            }
        }

        /// <summary>
        /// Loaded with id 46961 (46956 + 5) in FindLabels.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField5
        {
            get
            {
                if (_Address_DistrictField5 is object)
                    return _Address_DistrictField5;
                else
                    return _Address_DistrictField5 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField5");
            }

            set
            {
                _Address_DistrictField5 = value;
            }
        }

        /// <summary>
        /// Loaded with id 46962 (46956 + 6).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField6
        {
            get
            {
                if (_Address_DistrictField6 is object)
                    return _Address_DistrictField6;
                else
                    return _Address_DistrictField6 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField6");
            }

            set
            {
                _Address_DistrictField6 = value;
            }
        }

        /// <summary>
        /// Loaded with id 46963 (46956 + 7).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField7
        {
            get
            {
                if (_Address_DistrictField7 is object)
                    return _Address_DistrictField7;
                else
                    return _Address_DistrictField7 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField7");
            }

            set
            {
                _Address_DistrictField7 = value;
            }
        }

        /// <summary>
        /// Loaded with id 46964 (46956 + 8).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField8
        {
            get
            {
                if (_Address_DistrictField8 is object)
                    return _Address_DistrictField8;
                else
                    return _Address_DistrictField8 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField8");
            }

            set
            {
                _Address_DistrictField8 = value;
            }
        }

        /// <summary>
        /// Loaded with id 46965 (46956 + 9).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictField9
        {
            get
            {
                if (_Address_DistrictField9 is object)
                    return _Address_DistrictField9;
                else
                    return _Address_DistrictField9 = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictField9");
            }

            set
            {
                _Address_DistrictField9 = value;
            }
        }

        /// <summary>
        /// FindLabels loads this with 46972, the id right after the fifteen numbered district
        /// fields. It assigns this one before them.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_DistrictFieldTab
        {
            get
            {
                if (_Address_DistrictFieldTab is object)
                    return _Address_DistrictFieldTab;
                else
                    return _Address_DistrictFieldTab = new ExtCore.ExtCore_SmartLabel(context, "Address_DistrictFieldTab");
            }

            set
            {
                _Address_DistrictFieldTab = value;
            }
        }

        /// <summary>
        /// Shares id 46709 with Card_Lawn_LD. FindLabels assigns Card_Lawn_LD first, then makes a
        /// second FindLabel call with the same id for this property.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_LD
        {
            get
            {
                if (_Address_LD is object)
                    return _Address_LD;
                else
                    return _Address_LD = new ExtCore.ExtCore_SmartLabel(context, "Address_LD");
            }

            set
            {
                _Address_LD = value;
            }
        }

        /// <summary>
        /// Loaded with 46711, the same id FindLabels passes one call earlier for
        /// Card_Lawn_PrecinctCode.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_PrecinctCode
        {
            get
            {
                if (_Address_PrecinctCode is object)
                    return _Address_PrecinctCode;
                else
                    return _Address_PrecinctCode = new ExtCore.ExtCore_SmartLabel(context, "Address_PrecinctCode");
            }

            set
            {
                _Address_PrecinctCode = value;
            }
        }

        /// <summary>
        /// Loaded with 46712, the id that FindLabels also uses, two calls earlier, for
        /// Card_Lawn_PrecinctName_Code.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_PrecinctName
        {
            get
            {
                if (_Address_PrecinctName is object)
                    return _Address_PrecinctName;
                else
                    return _Address_PrecinctName = new ExtCore.ExtCore_SmartLabel(context, "Address_PrecinctName");
            }

            set
            {
                _Address_PrecinctName = value;
            }
        }

        /// <summary>
        /// FindLabels assigns the label for id 46708. Unlike CD and LD, no card property shares
        /// this id.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_SD
        {
            get
            {
                if (_Address_SD is object)
                    return _Address_SD;
                else
                    return _Address_SD = new ExtCore.ExtCore_SmartLabel(context, "Address_SD");
            }

            set
            {
                _Address_SD = value;
            }
        }

        /// <summary>
        /// Address user fields 01 to 10 take consecutive ids 46715 to 46724, field n using 46714 +
        /// n; this one gets 46715.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField01
        {
            get
            {
                if (_Address_UserField01 is object)
                    return _Address_UserField01;
                else
                    return _Address_UserField01 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField01");
            }

            set
            {
                _Address_UserField01 = value;
            }
        }

        /// <summary>
        /// FindLabels assigns id 46716 (46714 + 2).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField02
        {
            get
            {
                if (_Address_UserField02 is object)
                    return _Address_UserField02;
                else
                    return _Address_UserField02 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField02");
            }

            set
            {
                _Address_UserField02 = value;
            }
        }

        /// <summary>
        /// FindLabels assigns id 46717 (46714 + 3).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField03
        {
            get
            {
                if (_Address_UserField03 is object)
                    return _Address_UserField03;
                else
                    return _Address_UserField03 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField03");
            }

            set
            {
                _Address_UserField03 = value;
            }
        }

        /// <summary>
        /// FindLabels assigns id 46718 (46714 + 4).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField04
        {
            get
            {
                if (_Address_UserField04 is object)
                    return _Address_UserField04;
                else
                    return _Address_UserField04 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField04");
            }

            set
            {
                _Address_UserField04 = value;
            }
        }

        /// <summary>
        /// FindLabels assigns id 46719 (46714 + 5).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField05
        {
            get
            {
                if (_Address_UserField05 is object)
                    return _Address_UserField05;
                else
                    return _Address_UserField05 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField05");
            }

            set
            {
                _Address_UserField05 = value;
            }
        }

        /// <summary>
        /// FindLabels assigns id 46720 (46714 + 6).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField06
        {
            get
            {
                if (_Address_UserField06 is object)
                    return _Address_UserField06;
                else
                    return _Address_UserField06 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField06");
            }

            set
            {
                _Address_UserField06 = value;
            }
        }

        /// <summary>
        /// FindLabels assigns id 46721 (46714 + 7).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField07
        {
            get
            {
                if (_Address_UserField07 is object)
                    return _Address_UserField07;
                else
                    return _Address_UserField07 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField07");
            }

            set
            {
                _Address_UserField07 = value;
            }
        }

        /// <summary>
        /// FindLabels assigns id 46722 (46714 + 8).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField08
        {
            get
            {
                if (_Address_UserField08 is object)
                    return _Address_UserField08;
                else
                    return _Address_UserField08 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField08");
            }

            set
            {
                _Address_UserField08 = value;
            }
        }

        /// <summary>
        /// FindLabels assigns id 46723 (46714 + 9).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField09
        {
            get
            {
                if (_Address_UserField09 is object)
                    return _Address_UserField09;
                else
                    return _Address_UserField09 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField09");
            }

            set
            {
                _Address_UserField09 = value;
            }
        }

        /// <summary>
        /// Id 46724 (46714 + 10) ends the first id run; field 11 starts a separate run at 48454.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField10
        {
            get
            {
                if (_Address_UserField10 is object)
                    return _Address_UserField10;
                else
                    return _Address_UserField10 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField10");
            }

            set
            {
                _Address_UserField10 = value;
            }
        }

        /// <summary>
        /// Fields 11 to 60 use a second consecutive run, field n taking 48443 + n; for this field,
        /// 48443 + 11 = 48454.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField11
        {
            get
            {
                if (_Address_UserField11 is object)
                    return _Address_UserField11;
                else
                    return _Address_UserField11 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField11");
            }

            set
            {
                _Address_UserField11 = value;
            }
        }

        /// <summary>
        /// FindLabels assigns FindLabel(48455, ...) here; 48443 + 12 = 48455.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField12
        {
            get
            {
                if (_Address_UserField12 is object)
                    return _Address_UserField12;
                else
                    return _Address_UserField12 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField12");
            }

            set
            {
                _Address_UserField12 = value;
            }
        }

        /// <summary>
        /// Id 48456 (48443 + 13).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField13
        {
            get
            {
                if (_Address_UserField13 is object)
                    return _Address_UserField13;
                else
                    return _Address_UserField13 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField13");
            }

            set
            {
                _Address_UserField13 = value;
            }
        }

        /// <summary>
        /// Id 48457 (48443 + 14).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField14
        {
            get
            {
                if (_Address_UserField14 is object)
                    return _Address_UserField14;
                else
                    return _Address_UserField14 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField14");
            }

            set
            {
                _Address_UserField14 = value;
            }
        }

        /// <summary>
        /// Id 48458 (48443 + 15).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField15
        {
            get
            {
                if (_Address_UserField15 is object)
                    return _Address_UserField15;
                else
                    return _Address_UserField15 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField15");
            }

            set
            {
                _Address_UserField15 = value;
            }
        }

        /// <summary>
        /// Id 48459 (48443 + 16).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField16
        {
            get
            {
                if (_Address_UserField16 is object)
                    return _Address_UserField16;
                else
                    return _Address_UserField16 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField16");
            }

            set
            {
                _Address_UserField16 = value;
            }
        }

        /// <summary>
        /// Id 48460 (48443 + 17). Before FindLabels runs, a read returns the default named
        /// Address_UserField17.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField17
        {
            get
            {
                if (_Address_UserField17 is object)
                    return _Address_UserField17;
                else
                    return _Address_UserField17 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField17");
            }

            set
            {
                _Address_UserField17 = value;
            }
        }

        /// <summary>
        /// Id 48461 (48443 + 18).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField18
        {
            get
            {
                if (_Address_UserField18 is object)
                    return _Address_UserField18;
                else
                    return _Address_UserField18 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField18");
            }

            set
            {
                _Address_UserField18 = value;
            }
        }

        /// <summary>
        /// Id 48462 (48443 + 19).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField19
        {
            get
            {
                if (_Address_UserField19 is object)
                    return _Address_UserField19;
                else
                    return _Address_UserField19 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField19");
            }

            set
            {
                _Address_UserField19 = value;
            }
        }

        /// <summary>
        /// Id 48463 (48443 + 20).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField20
        {
            get
            {
                if (_Address_UserField20 is object)
                    return _Address_UserField20;
                else
                    return _Address_UserField20 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField20");
            }

            set
            {
                _Address_UserField20 = value;
            }
        }

        /// <summary>
        /// Id 48464 (48443 + 21).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField21
        {
            get
            {
                if (_Address_UserField21 is object)
                    return _Address_UserField21;
                else
                    return _Address_UserField21 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField21");
            }

            set
            {
                _Address_UserField21 = value;
            }
        }

        /// <summary>
        /// Id 48465 (48443 + 22).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField22
        {
            get
            {
                if (_Address_UserField22 is object)
                    return _Address_UserField22;
                else
                    return _Address_UserField22 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField22");
            }

            set
            {
                _Address_UserField22 = value;
            }
        }

        /// <summary>
        /// Id 48466 (48443 + 23).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField23
        {
            get
            {
                if (_Address_UserField23 is object)
                    return _Address_UserField23;
                else
                    return _Address_UserField23 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField23");
            }

            set
            {
                _Address_UserField23 = value;
            }
        }

        /// <summary>
        /// Id 48467 (48443 + 24).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField24
        {
            get
            {
                if (_Address_UserField24 is object)
                    return _Address_UserField24;
                else
                    return _Address_UserField24 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField24");
            }

            set
            {
                _Address_UserField24 = value;
            }
        }

        /// <summary>
        /// Id 48468 (48443 + 25).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField25
        {
            get
            {
                if (_Address_UserField25 is object)
                    return _Address_UserField25;
                else
                    return _Address_UserField25 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField25");
            }

            set
            {
                _Address_UserField25 = value;
            }
        }

        /// <summary>
        /// Id 48469 (48443 + 26).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField26
        {
            get
            {
                if (_Address_UserField26 is object)
                    return _Address_UserField26;
                else
                    return _Address_UserField26 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField26");
            }

            set
            {
                _Address_UserField26 = value;
            }
        }

        /// <summary>
        /// Id 48470 (48443 + 27).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField27
        {
            get
            {
                if (_Address_UserField27 is object)
                    return _Address_UserField27;
                else
                    return _Address_UserField27 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField27");
            }

            set
            {
                _Address_UserField27 = value;
            }
        }

        /// <summary>
        /// Id 48471 (48443 + 28).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField28
        {
            get
            {
                if (_Address_UserField28 is object)
                    return _Address_UserField28;
                else
                    return _Address_UserField28 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField28");
            }

            set
            {
                _Address_UserField28 = value;
            }
        }

        /// <summary>
        /// Id 48472 (48443 + 29).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField29
        {
            get
            {
                if (_Address_UserField29 is object)
                    return _Address_UserField29;
                else
                    return _Address_UserField29 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField29");
            }

            set
            {
                _Address_UserField29 = value;
            }
        }

        /// <summary>
        /// Id 48473 (48443 + 30).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField30
        {
            get
            {
                if (_Address_UserField30 is object)
                    return _Address_UserField30;
                else
                    return _Address_UserField30 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField30");
            }

            set
            {
                _Address_UserField30 = value;
            }
        }

        /// <summary>
        /// Id 48474 (48443 + 31).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField31
        {
            get
            {
                if (_Address_UserField31 is object)
                    return _Address_UserField31;
                else
                    return _Address_UserField31 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField31");
            }

            set
            {
                _Address_UserField31 = value;
            }
        }

        /// <summary>
        /// Id 48475 (48443 + 32).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField32
        {
            get
            {
                if (_Address_UserField32 is object)
                    return _Address_UserField32;
                else
                    return _Address_UserField32 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField32");
            }

            set
            {
                _Address_UserField32 = value;
            }
        }

        /// <summary>
        /// Id 48476 (48443 + 33).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField33
        {
            get
            {
                if (_Address_UserField33 is object)
                    return _Address_UserField33;
                else
                    return _Address_UserField33 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField33");
            }

            set
            {
                _Address_UserField33 = value;
            }
        }

        /// <summary>
        /// Id 48477 (48443 + 34).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField34
        {
            get
            {
                if (_Address_UserField34 is object)
                    return _Address_UserField34;
                else
                    return _Address_UserField34 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField34");
            }

            set
            {
                _Address_UserField34 = value;
            }
        }

        /// <summary>
        /// Id 48478 (48443 + 35).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField35
        {
            get
            {
                if (_Address_UserField35 is object)
                    return _Address_UserField35;
                else
                    return _Address_UserField35 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField35");
            }

            set
            {
                _Address_UserField35 = value;
            }
        }

        /// <summary>
        /// Id 48479 (48443 + 36).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField36
        {
            get
            {
                if (_Address_UserField36 is object)
                    return _Address_UserField36;
                else
                    return _Address_UserField36 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField36");
            }

            set
            {
                _Address_UserField36 = value;
            }
        }

        /// <summary>
        /// Id 48480 (48443 + 37).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField37
        {
            get
            {
                if (_Address_UserField37 is object)
                    return _Address_UserField37;
                else
                    return _Address_UserField37 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField37");
            }

            set
            {
                _Address_UserField37 = value;
            }
        }

        /// <summary>
        /// Id 48481 (48443 + 38).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField38
        {
            get
            {
                if (_Address_UserField38 is object)
                    return _Address_UserField38;
                else
                    return _Address_UserField38 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField38");
            }

            set
            {
                _Address_UserField38 = value;
            }
        }

        /// <summary>
        /// Id 48482 (48443 + 39).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField39
        {
            get
            {
                if (_Address_UserField39 is object)
                    return _Address_UserField39;
                else
                    return _Address_UserField39 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField39");
            }

            set
            {
                _Address_UserField39 = value;
            }
        }

        /// <summary>
        /// Id 48483 (48443 + 40).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField40
        {
            get
            {
                if (_Address_UserField40 is object)
                    return _Address_UserField40;
                else
                    return _Address_UserField40 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField40");
            }

            set
            {
                _Address_UserField40 = value;
            }
        }

        /// <summary>
        /// Id 48484 (48443 + 41).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField41
        {
            get
            {
                if (_Address_UserField41 is object)
                    return _Address_UserField41;
                else
                    return _Address_UserField41 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField41");
            }

            set
            {
                _Address_UserField41 = value;
            }
        }

        /// <summary>
        /// Id 48485 (48443 + 42).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField42
        {
            get
            {
                if (_Address_UserField42 is object)
                    return _Address_UserField42;
                else
                    return _Address_UserField42 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField42");
            }

            set
            {
                _Address_UserField42 = value;
            }
        }

        /// <summary>
        /// Id 48486 (48443 + 43).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField43
        {
            get
            {
                if (_Address_UserField43 is object)
                    return _Address_UserField43;
                else
                    return _Address_UserField43 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField43");
            }

            set
            {
                _Address_UserField43 = value;
            }
        }

        /// <summary>
        /// Id 48487 (48443 + 44).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField44
        {
            get
            {
                if (_Address_UserField44 is object)
                    return _Address_UserField44;
                else
                    return _Address_UserField44 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField44");
            }

            set
            {
                _Address_UserField44 = value;
            }
        }

        /// <summary>
        /// Id 48488 (48443 + 45).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField45
        {
            get
            {
                if (_Address_UserField45 is object)
                    return _Address_UserField45;
                else
                    return _Address_UserField45 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField45");
            }

            set
            {
                _Address_UserField45 = value;
            }
        }

        /// <summary>
        /// Id 48489 (48443 + 46).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField46
        {
            get
            {
                if (_Address_UserField46 is object)
                    return _Address_UserField46;
                else
                    return _Address_UserField46 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField46");
            }

            set
            {
                _Address_UserField46 = value;
            }
        }

        /// <summary>
        /// Id 48490 (48443 + 47).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField47
        {
            get
            {
                if (_Address_UserField47 is object)
                    return _Address_UserField47;
                else
                    return _Address_UserField47 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField47");
            }

            set
            {
                _Address_UserField47 = value;
            }
        }

        /// <summary>
        /// Id 48491 (48443 + 48).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField48
        {
            get
            {
                if (_Address_UserField48 is object)
                    return _Address_UserField48;
                else
                    return _Address_UserField48 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField48");
            }

            set
            {
                _Address_UserField48 = value;
            }
        }

        /// <summary>
        /// Id 48492 (48443 + 49).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField49
        {
            get
            {
                if (_Address_UserField49 is object)
                    return _Address_UserField49;
                else
                    return _Address_UserField49 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField49");
            }

            set
            {
                _Address_UserField49 = value;
            }
        }

        /// <summary>
        /// Id 48493 (48443 + 50).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField50
        {
            get
            {
                if (_Address_UserField50 is object)
                    return _Address_UserField50;
                else
                    return _Address_UserField50 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField50");
            }

            set
            {
                _Address_UserField50 = value;
            }
        }

        /// <summary>
        /// Id 48494 (48443 + 51).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField51
        {
            get
            {
                if (_Address_UserField51 is object)
                    return _Address_UserField51;
                else
                    return _Address_UserField51 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField51");
            }

            set
            {
                _Address_UserField51 = value;
            }
        }

        /// <summary>
        /// Id 48495 (48443 + 52).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField52
        {
            get
            {
                if (_Address_UserField52 is object)
                    return _Address_UserField52;
                else
                    return _Address_UserField52 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField52");
            }

            set
            {
                _Address_UserField52 = value;
            }
        }

        /// <summary>
        /// Id 48496 (48443 + 53).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField53
        {
            get
            {
                if (_Address_UserField53 is object)
                    return _Address_UserField53;
                else
                    return _Address_UserField53 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField53");
            }

            set
            {
                _Address_UserField53 = value;
            }
        }

        /// <summary>
        /// Id 48497 (48443 + 54).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField54
        {
            get
            {
                if (_Address_UserField54 is object)
                    return _Address_UserField54;
                else
                    return _Address_UserField54 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField54");
            }

            set
            {
                _Address_UserField54 = value;
            }
        }

        /// <summary>
        /// Id 48498 (48443 + 55).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField55
        {
            get
            {
                if (_Address_UserField55 is object)
                    return _Address_UserField55;
                else
                    return _Address_UserField55 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField55");
            }

            set
            {
                _Address_UserField55 = value;
            }
        }

        /// <summary>
        /// Id 48499 (48443 + 56).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField56
        {
            get
            {
                if (_Address_UserField56 is object)
                    return _Address_UserField56;
                else
                    return _Address_UserField56 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField56");
            }

            set
            {
                _Address_UserField56 = value;
            }
        }

        /// <summary>
        /// Id 48500 (48443 + 57).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField57
        {
            get
            {
                if (_Address_UserField57 is object)
                    return _Address_UserField57;
                else
                    return _Address_UserField57 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField57");
            }

            set
            {
                _Address_UserField57 = value;
            }
        }

        /// <summary>
        /// Id 48501 (48443 + 58).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField58
        {
            get
            {
                if (_Address_UserField58 is object)
                    return _Address_UserField58;
                else
                    return _Address_UserField58 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField58");
            }

            set
            {
                _Address_UserField58 = value;
            }
        }

        /// <summary>
        /// Id 48502 (48443 + 59).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField59
        {
            get
            {
                if (_Address_UserField59 is object)
                    return _Address_UserField59;
                else
                    return _Address_UserField59 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField59");
            }

            set
            {
                _Address_UserField59 = value;
            }
        }

        /// <summary>
        /// Last address user field: id 48503 (48443 + 60), closing the run that began at 48454.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_UserField60
        {
            get
            {
                if (_Address_UserField60 is object)
                    return _Address_UserField60;
                else
                    return _Address_UserField60 = new ExtCore.ExtCore_SmartLabel(context, "Address_UserField60");
            }

            set
            {
                _Address_UserField60 = value;
            }
        }

        /// <summary>
        /// Loaded with 46713, the id FindLabels also passes earlier for Card_Lawn_Ward_LD_CD.
        /// Several other lookups run between the two assignments, but both use that same id.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_Ward
        {
            get
            {
                if (_Address_Ward is object)
                    return _Address_Ward;
                else
                    return _Address_Ward = new ExtCore.ExtCore_SmartLabel(context, "Address_Ward");
            }

            set
            {
                _Address_Ward = value;
            }
        }

        /// <summary>
        /// FindLabels never assigns this property. Unless a caller sets it, every instance serves
        /// the default label the getter builds under the name Address_District.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_District
        {
            get
            {
                if (_Address_District is object)
                    return _Address_District;
                else
                    return _Address_District = new ExtCore.ExtCore_SmartLabel(context, "Address_District");
            }

            set
            {
                _Address_District = value;
            }
        }

        /// <summary>
        /// Second group of backing stores, for the card, contribution, event, general, payee and
        /// voter labels. Each follows the same rule as the address fields above: null means the
        /// label has not been built yet.
        /// </summary>
        private ExtCore.ExtCore_SmartLabel _Card_CD_LD;
        private ExtCore.ExtCore_SmartLabel _Card_Lawn_CD;
        private ExtCore.ExtCore_SmartLabel _Card_Lawn_LD;
        private ExtCore.ExtCore_SmartLabel _Card_Lawn_PrecinctCode;
        private ExtCore.ExtCore_SmartLabel _Card_Lawn_PrecinctName_Code;
        private ExtCore.ExtCore_SmartLabel _Card_Lawn_Ward_LD_CD;
        private ExtCore.ExtCore_SmartLabel _ContributionNonMonetaryDecimal;
        private ExtCore.ExtCore_SmartLabel _Contribution_User001;
        private ExtCore.ExtCore_SmartLabel _Contribution_User_Dec1;
        private ExtCore.ExtCore_SmartLabel _Event_UserField01;
        private ExtCore.ExtCore_SmartLabel _Event_UserField02;
        private ExtCore.ExtCore_SmartLabel _Event_UserField03;
        private ExtCore.ExtCore_SmartLabel _Event_UserField04;
        private ExtCore.ExtCore_SmartLabel _General_Cell;
        private ExtCore.ExtCore_SmartLabel _General_Check;
        private ExtCore.ExtCore_SmartLabel _General_CityStateZip;
        private ExtCore.ExtCore_SmartLabel _General_Ethnicity;
        private ExtCore.ExtCore_SmartLabel _General_Issues;
        private ExtCore.ExtCore_SmartLabel _General_Party;
        private ExtCore.ExtCore_SmartLabel _General_Role;
        private ExtCore.ExtCore_SmartLabel _General_State;
        private ExtCore.ExtCore_SmartLabel _General_Support;
        private ExtCore.ExtCore_SmartLabel _General_UserDecimal01;
        private ExtCore.ExtCore_SmartLabel _General_UserDecimal02;
        private ExtCore.ExtCore_SmartLabel _General_UserDecimal03;
        private ExtCore.ExtCore_SmartLabel _General_UserFieldDate1;
        private ExtCore.ExtCore_SmartLabel _General_UserFieldDate2;
        private ExtCore.ExtCore_SmartLabel _General_UserFieldDate3;

        private ExtCore.ExtCore_SmartLabel _General_Zip;
        private ExtCore.ExtCore_SmartLabel _Payee_UserField01;
        private ExtCore.ExtCore_SmartLabel _Payee_UserField02;
        private ExtCore.ExtCore_SmartLabel _Payee_UserField03;
        private ExtCore.ExtCore_SmartLabel _Payee_UserField04;
        private ExtCore.ExtCore_SmartLabel _Voter_AttributionDerivation01;
        private ExtCore.ExtCore_SmartLabel _Voter_DerivationCustom01;
        private ExtCore.ExtCore_SmartLabel _Voter_DerivationCustom02;
        private ExtCore.ExtCore_SmartLabel _Voter_DerivationCustom03;
        private ExtCore.ExtCore_SmartLabel _Voter_SecOfStVoter;
        private ExtCore.ExtCore_SmartLabel _Voter_SocialSecurity;
        private ExtCore.ExtCore_SmartLabel _Voter_UserField01;
        private ExtCore.ExtCore_SmartLabel _Voter_UserField02;
        private ExtCore.ExtCore_SmartLabel _Voter_UserField03;
        private ExtCore.ExtCore_SmartLabel _Voter_UserField04;
        private ExtCore.ExtCore_SmartLabel _Voter_UserField05;
        private ExtCore.ExtCore_SmartLabel _Voter_UserField06;
        private ExtCore.ExtCore_SmartLabel _Voter_UserField07;
        private ExtCore.ExtCore_SmartLabel _Voter_UserField08;
        private ExtCore.ExtCore_SmartLabel _Voter_UserField09;
        private ExtCore.ExtCore_SmartLabel _Voter_UserField10;
        private ExtCore.ExtCore_SmartLabel _Voter_UserField11;
        private ExtCore.ExtCore_SmartLabel _Voter_UserField12;
        private ExtCore.ExtCore_SmartLabel _Voter_Voter;
        private ExtCore.ExtCore_SmartLabel _Voter_VoterID;
        private ExtCore.ExtCore_SmartLabel _VoterEvent_User001;
        private ExtCore.ExtCore_SmartLabel _VoterEvent_User002;
        private ExtCore.ExtCore_SmartLabel _VoterEvent_User003;
        private ExtCore.ExtCore_SmartLabel _VoterEvent_User004;
        private ExtCore.ExtCore_SmartLabel _VoterTitleRegistry;
        /// <summary>
        /// Loaded with 46710, an id that no other property in FindLabels uses.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Card_CD_LD
        {
            get
            {
                if (_Card_CD_LD is object)
                    return _Card_CD_LD;
                else
                    return _Card_CD_LD = new ExtCore.ExtCore_SmartLabel(context, "Card_CD_LD");
            }

            set
            {
                _Card_CD_LD = value;
            }
        }

        /// <summary>
        /// First assignment in FindLabels, with id 46707. Address_CD is then filled from a separate
        /// lookup of the same id.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Card_Lawn_CD
        {
            get
            {
                if (_Card_Lawn_CD is object)
                    return _Card_Lawn_CD;
                else
                    return _Card_Lawn_CD = new ExtCore.ExtCore_SmartLabel(context, "Card_Lawn_CD");
            }

            set
            {
                _Card_Lawn_CD = value;
            }
        }

        /// <summary>
        /// Id 46709, looked up again straight afterwards for Address_LD.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Card_Lawn_LD
        {
            get
            {
                if (_Card_Lawn_LD is object)
                    return _Card_Lawn_LD;
                else
                    return _Card_Lawn_LD = new ExtCore.ExtCore_SmartLabel(context, "Card_Lawn_LD");
            }

            set
            {
                _Card_Lawn_LD = value;
            }
        }

        /// <summary>
        /// Id 46711, also used for Address_PrecinctCode in the next lookup.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Card_Lawn_PrecinctCode
        {
            get
            {
                if (_Card_Lawn_PrecinctCode is object)
                    return _Card_Lawn_PrecinctCode;
                else
                    return _Card_Lawn_PrecinctCode = new ExtCore.ExtCore_SmartLabel(context, "Card_Lawn_PrecinctCode");
            }

            set
            {
                _Card_Lawn_PrecinctCode = value;
            }
        }

        /// <summary>
        /// Id 46712, also used for Address_PrecinctName in the next lookup.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Card_Lawn_PrecinctName_Code
        {
            get
            {
                if (_Card_Lawn_PrecinctName_Code is object)
                    return _Card_Lawn_PrecinctName_Code;
                else
                    return _Card_Lawn_PrecinctName_Code = new ExtCore.ExtCore_SmartLabel(context, "Card_Lawn_PrecinctName_Code");
            }

            set
            {
                _Card_Lawn_PrecinctName_Code = value;
            }
        }

        /// <summary>
        /// Id 46713. FindLabels passes the same id later for Address_Ward.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Card_Lawn_Ward_LD_CD
        {
            get
            {
                if (_Card_Lawn_Ward_LD_CD is object)
                    return _Card_Lawn_Ward_LD_CD;
                else
                    return _Card_Lawn_Ward_LD_CD = new ExtCore.ExtCore_SmartLabel(context, "Card_Lawn_Ward_LD_CD");
            }

            set
            {
                _Card_Lawn_Ward_LD_CD = value;
            }
        }

        /// <summary>
        /// Loaded with 46948 in FindLabels, one below the id used for General_Check.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel ContributionNonMonetaryDecimal
        {
            get
            {
                if (_ContributionNonMonetaryDecimal is object)
                    return _ContributionNonMonetaryDecimal;
                else
                    return _ContributionNonMonetaryDecimal = new ExtCore.ExtCore_SmartLabel(context, "ContributionNonMonetaryDecimal");
            }

            set
            {
                _ContributionNonMonetaryDecimal = value;
            }
        }

        /// <summary>
        /// Loaded with 53072. Its neighbour Contribution_User_Dec1 takes 53073.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Contribution_User001
        {
            get
            {
                if (_Contribution_User001 is object)
                    return _Contribution_User001;
                else
                    return _Contribution_User001 = new ExtCore.ExtCore_SmartLabel(context, "Contribution_User001");
            }

            set
            {
                _Contribution_User001 = value;
            }
        }

        /// <summary>
        /// Loaded with 53073, the second of the two contribution ids. This is the last lookup
        /// before the application-mode check in FindLabels.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Contribution_User_Dec1
        {
            get
            {
                if (_Contribution_User_Dec1 is object)
                    return _Contribution_User_Dec1;
                else
                    return _Contribution_User_Dec1 = new ExtCore.ExtCore_SmartLabel(context, "Contribution_User_Dec1");
            }

            set
            {
                _Contribution_User_Dec1 = value;
            }
        }

        /// <summary>
        /// Event user fields 01 to 04 take ids 52619 to 52622, field n using 52618 + n.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Event_UserField01
        {
            get
            {
                if (_Event_UserField01 is object)
                    return _Event_UserField01;
                else
                    return _Event_UserField01 = new ExtCore.ExtCore_SmartLabel(context, "Event_UserField01");
            }

            set
            {
                _Event_UserField01 = value;
            }
        }

        /// <summary>
        /// Id 52620 (52618 + 2).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Event_UserField02
        {
            get
            {
                if (_Event_UserField02 is object)
                    return _Event_UserField02;
                else
                    return _Event_UserField02 = new ExtCore.ExtCore_SmartLabel(context, "Event_UserField02");
            }

            set
            {
                _Event_UserField02 = value;
            }
        }

        /// <summary>
        /// Id 52621 (52618 + 3).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Event_UserField03
        {
            get
            {
                if (_Event_UserField03 is object)
                    return _Event_UserField03;
                else
                    return _Event_UserField03 = new ExtCore.ExtCore_SmartLabel(context, "Event_UserField03");
            }

            set
            {
                _Event_UserField03 = value;
            }
        }

        /// <summary>
        /// Id 52622 (52618 + 4), the last of the event run.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Event_UserField04
        {
            get
            {
                if (_Event_UserField04 is object)
                    return _Event_UserField04;
                else
                    return _Event_UserField04 = new ExtCore.ExtCore_SmartLabel(context, "Event_UserField04");
            }

            set
            {
                _Event_UserField04 = value;
            }
        }

        /// <summary>
        /// Loaded with 46955. FindLabels looks it up among the voter labels, right after
        /// Voter_SocialSecurity.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_Cell
        {
            get
            {
                if (_General_Cell is object)
                    return _General_Cell;
                else
                    return _General_Cell = new ExtCore.ExtCore_SmartLabel(context, "General_Cell");
            }

            set
            {
                _General_Cell = value;
            }
        }

        /// <summary>
        /// Loaded with 46949, the id just after the 46948 of ContributionNonMonetaryDecimal, and
        /// assigned right after it.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_Check
        {
            get
            {
                if (_General_Check is object)
                    return _General_Check;
                else
                    return _General_Check = new ExtCore.ExtCore_SmartLabel(context, "General_Check");
            }

            set
            {
                _General_Check = value;
            }
        }

        /// <summary>
        /// Loaded with 46952. General_State and General_Zip follow with 46953 and 46954.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_CityStateZip
        {
            get
            {
                if (_General_CityStateZip is object)
                    return _General_CityStateZip;
                else
                    return _General_CityStateZip = new ExtCore.ExtCore_SmartLabel(context, "General_CityStateZip");
            }

            set
            {
                _General_CityStateZip = value;
            }
        }

        /// <summary>
        /// FindLabels does not assign this, so it keeps the getter's default label named
        /// General_Ethnicity unless a caller sets it.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_Ethnicity
        {
            get
            {
                if (_General_Ethnicity is object)
                    return _General_Ethnicity;
                else
                    return _General_Ethnicity = new ExtCore.ExtCore_SmartLabel(context, "General_Ethnicity");
            }

            set
            {
                _General_Ethnicity = value;
            }
        }

        /// <summary>
        /// Also absent from FindLabels; reads return the default built under the name
        /// General_Issues.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_Issues
        {
            get
            {
                if (_General_Issues is object)
                    return _General_Issues;
                else
                    return _General_Issues = new ExtCore.ExtCore_SmartLabel(context, "General_Issues");
            }

            set
            {
                _General_Issues = value;
            }
        }

        /// <summary>
        /// FindLabels does not touch this property, so callers receive the lazy default named
        /// General_Party.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_Party
        {
            get
            {
                if (_General_Party is object)
                    return _General_Party;
                else
                    return _General_Party = new ExtCore.ExtCore_SmartLabel(context, "General_Party");
            }

            set
            {
                _General_Party = value;
            }
        }

        /// <summary>
        /// No FindLabels lookup; the default label is built from the name General_Role on the first
        /// read.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_Role
        {
            get
            {
                if (_General_Role is object)
                    return _General_Role;
                else
                    return _General_Role = new ExtCore.ExtCore_SmartLabel(context, "General_Role");
            }

            set
            {
                _General_Role = value;
            }
        }

        /// <summary>
        /// Loaded with 46953, between General_CityStateZip (46952) and General_Zip (46954).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_State
        {
            get
            {
                if (_General_State is object)
                    return _General_State;
                else
                    return _General_State = new ExtCore.ExtCore_SmartLabel(context, "General_State");
            }

            set
            {
                _General_State = value;
            }
        }

        /// <summary>
        /// Left at its lazy default, named General_Support, because FindLabels assigns nothing to
        /// it.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_Support
        {
            get
            {
                if (_General_Support is object)
                    return _General_Support;
                else
                    return _General_Support = new ExtCore.ExtCore_SmartLabel(context, "General_Support");
            }

            set
            {
                _General_Support = value;
            }
        }

        /// <summary>
        /// The three user decimal labels take ids 46703 to 46705, decimal n using 46702 + n.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_UserDecimal01
        {
            get
            {
                if (_General_UserDecimal01 is object)
                    return _General_UserDecimal01;
                else
                    return _General_UserDecimal01 = new ExtCore.ExtCore_SmartLabel(context, "General_UserDecimal01");
            }

            set
            {
                _General_UserDecimal01 = value;
            }
        }

        /// <summary>
        /// Id 46704 (46702 + 2).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_UserDecimal02
        {
            get
            {
                if (_General_UserDecimal02 is object)
                    return _General_UserDecimal02;
                else
                    return _General_UserDecimal02 = new ExtCore.ExtCore_SmartLabel(context, "General_UserDecimal02");
            }

            set
            {
                _General_UserDecimal02 = value;
            }
        }

        /// <summary>
        /// Id 46705 (46702 + 3).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_UserDecimal03
        {
            get
            {
                if (_General_UserDecimal03 is object)
                    return _General_UserDecimal03;
                else
                    return _General_UserDecimal03 = new ExtCore.ExtCore_SmartLabel(context, "General_UserDecimal03");
            }

            set
            {
                _General_UserDecimal03 = value;
            }
        }

        /// <summary>
        /// The three user date labels take ids 46700 to 46702, date n using 46699 + n, directly
        /// below the decimal ids. FindLabels assigns them after the decimals.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_UserFieldDate1
        {
            get
            {
                if (_General_UserFieldDate1 is object)
                    return _General_UserFieldDate1;
                else
                    return _General_UserFieldDate1 = new ExtCore.ExtCore_SmartLabel(context, "General_UserFieldDate1");
            }

            set
            {
                _General_UserFieldDate1 = value;
            }
        }

        /// <summary>
        /// Id 46701 (46699 + 2).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_UserFieldDate2
        {
            get
            {
                if (_General_UserFieldDate2 is object)
                    return _General_UserFieldDate2;
                else
                    return _General_UserFieldDate2 = new ExtCore.ExtCore_SmartLabel(context, "General_UserFieldDate2");
            }

            set
            {
                _General_UserFieldDate2 = value;
            }
        }

        /// <summary>
        /// Id 46702 (46699 + 3).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_UserFieldDate3
        {
            get
            {
                if (_General_UserFieldDate3 is object)
                    return _General_UserFieldDate3;
                else
                    return _General_UserFieldDate3 = new ExtCore.ExtCore_SmartLabel(context, "General_UserFieldDate3");
            }

            set
            {
                _General_UserFieldDate3 = value;
            }
        }

        /// <summary>
        /// Loaded with 46954, the last of the three general address-line ids.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel General_Zip
        {
            get
            {
                if (_General_Zip is object)
                    return _General_Zip;
                else
                    return _General_Zip = new ExtCore.ExtCore_SmartLabel(context, "General_Zip");
            }

            set
            {
                _General_Zip = value;
            }
        }

        /// <summary>
        /// Payee user fields 01 to 04 take ids 52930 to 52933, field n using 52929 + n.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Payee_UserField01
        {
            get
            {
                if (_Payee_UserField01 is object)
                    return _Payee_UserField01;
                else
                    return _Payee_UserField01 = new ExtCore.ExtCore_SmartLabel(context, "Payee_UserField01");
            }

            set
            {
                _Payee_UserField01 = value;
            }
        }

        /// <summary>
        /// Id 52931 (52929 + 2).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Payee_UserField02
        {
            get
            {
                if (_Payee_UserField02 is object)
                    return _Payee_UserField02;
                else
                    return _Payee_UserField02 = new ExtCore.ExtCore_SmartLabel(context, "Payee_UserField02");
            }

            set
            {
                _Payee_UserField02 = value;
            }
        }

        /// <summary>
        /// Id 52932 (52929 + 3).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Payee_UserField03
        {
            get
            {
                if (_Payee_UserField03 is object)
                    return _Payee_UserField03;
                else
                    return _Payee_UserField03 = new ExtCore.ExtCore_SmartLabel(context, "Payee_UserField03");
            }

            set
            {
                _Payee_UserField03 = value;
            }
        }

        /// <summary>
        /// Id 52933 (52929 + 4).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Payee_UserField04
        {
            get
            {
                if (_Payee_UserField04 is object)
                    return _Payee_UserField04;
                else
                    return _Payee_UserField04 = new ExtCore.ExtCore_SmartLabel(context, "Payee_UserField04");
            }

            set
            {
                _Payee_UserField04 = value;
            }
        }

        /// <summary>
        /// Loaded with 48622, an id outside every other run in FindLabels.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_AttributionDerivation01
        {
            get
            {
                if (_Voter_AttributionDerivation01 is object)
                    return _Voter_AttributionDerivation01;
                else
                    return _Voter_AttributionDerivation01 = new ExtCore.ExtCore_SmartLabel(context, "Voter_AttributionDerivation01");
            }

            set
            {
                _Voter_AttributionDerivation01 = value;
            }
        }

        /// <summary>
        /// Custom derivation labels 01 to 03 take ids 47966 to 47968, label n using 47965 + n.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_DerivationCustom01
        {
            get
            {
                if (_Voter_DerivationCustom01 is object)
                    return _Voter_DerivationCustom01;
                else
                    return _Voter_DerivationCustom01 = new ExtCore.ExtCore_SmartLabel(context, "Voter_DerivationCustom01");
            }

            set
            {
                _Voter_DerivationCustom01 = value;
            }
        }

        /// <summary>
        /// Id 47967 (47965 + 2).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_DerivationCustom02
        {
            get
            {
                if (_Voter_DerivationCustom02 is object)
                    return _Voter_DerivationCustom02;
                else
                    return _Voter_DerivationCustom02 = new ExtCore.ExtCore_SmartLabel(context, "Voter_DerivationCustom02");
            }

            set
            {
                _Voter_DerivationCustom02 = value;
            }
        }

        /// <summary>
        /// Id 47968 (47965 + 3).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_DerivationCustom03
        {
            get
            {
                if (_Voter_DerivationCustom03 is object)
                    return _Voter_DerivationCustom03;
                else
                    return _Voter_DerivationCustom03 = new ExtCore.ExtCore_SmartLabel(context, "Voter_DerivationCustom03");
            }

            set
            {
                _Voter_DerivationCustom03 = value;
            }
        }

        /// <summary>
        /// Loaded with 46687, one below the id of Voter_UserField01.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_SecOfStVoter
        {
            get
            {
                if (_Voter_SecOfStVoter is object)
                    return _Voter_SecOfStVoter;
                else
                    return _Voter_SecOfStVoter = new ExtCore.ExtCore_SmartLabel(context, "Voter_SecOfStVoter");
            }

            set
            {
                _Voter_SecOfStVoter = value;
            }
        }

        /// <summary>
        /// Loaded with 46956, which sits just below the district field run that starts at 46957.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_SocialSecurity
        {
            get
            {
                if (_Voter_SocialSecurity is object)
                    return _Voter_SocialSecurity;
                else
                    return _Voter_SocialSecurity = new ExtCore.ExtCore_SmartLabel(context, "Voter_SocialSecurity");
            }

            set
            {
                _Voter_SocialSecurity = value;
            }
        }

        /// <summary>
        /// Voter user fields 01 to 12 take ids 46688 to 46699, field n using 46687 + n.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_UserField01
        {
            get
            {
                if (_Voter_UserField01 is object)
                    return _Voter_UserField01;
                else
                    return _Voter_UserField01 = new ExtCore.ExtCore_SmartLabel(context, "Voter_UserField01");
            }

            set
            {
                _Voter_UserField01 = value;
            }
        }

        /// <summary>
        /// Id 46689 (46687 + 2).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_UserField02
        {
            get
            {
                if (_Voter_UserField02 is object)
                    return _Voter_UserField02;
                else
                    return _Voter_UserField02 = new ExtCore.ExtCore_SmartLabel(context, "Voter_UserField02");
            }

            set
            {
                _Voter_UserField02 = value;
            }
        }

        /// <summary>
        /// Id 46690 (46687 + 3).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_UserField03
        {
            get
            {
                if (_Voter_UserField03 is object)
                    return _Voter_UserField03;
                else
                    return _Voter_UserField03 = new ExtCore.ExtCore_SmartLabel(context, "Voter_UserField03");
            }

            set
            {
                _Voter_UserField03 = value;
            }
        }

        /// <summary>
        /// Id 46691 (46687 + 4).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_UserField04
        {
            get
            {
                if (_Voter_UserField04 is object)
                    return _Voter_UserField04;
                else
                    return _Voter_UserField04 = new ExtCore.ExtCore_SmartLabel(context, "Voter_UserField04");
            }

            set
            {
                _Voter_UserField04 = value;
            }
        }

        /// <summary>
        /// Id 46692 (46687 + 5).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_UserField05
        {
            get
            {
                if (_Voter_UserField05 is object)
                    return _Voter_UserField05;
                else
                    return _Voter_UserField05 = new ExtCore.ExtCore_SmartLabel(context, "Voter_UserField05");
            }

            set
            {
                _Voter_UserField05 = value;
            }
        }

        /// <summary>
        /// Id 46693 (46687 + 6).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_UserField06
        {
            get
            {
                if (_Voter_UserField06 is object)
                    return _Voter_UserField06;
                else
                    return _Voter_UserField06 = new ExtCore.ExtCore_SmartLabel(context, "Voter_UserField06");
            }

            set
            {
                _Voter_UserField06 = value;
            }
        }

        /// <summary>
        /// Id 46694 (46687 + 7).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_UserField07
        {
            get
            {
                if (_Voter_UserField07 is object)
                    return _Voter_UserField07;
                else
                    return _Voter_UserField07 = new ExtCore.ExtCore_SmartLabel(context, "Voter_UserField07");
            }

            set
            {
                _Voter_UserField07 = value;
            }
        }

        /// <summary>
        /// Id 46695 (46687 + 8).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_UserField08
        {
            get
            {
                if (_Voter_UserField08 is object)
                    return _Voter_UserField08;
                else
                    return _Voter_UserField08 = new ExtCore.ExtCore_SmartLabel(context, "Voter_UserField08");
            }

            set
            {
                _Voter_UserField08 = value;
            }
        }

        /// <summary>
        /// Id 46696 (46687 + 9).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_UserField09
        {
            get
            {
                if (_Voter_UserField09 is object)
                    return _Voter_UserField09;
                else
                    return _Voter_UserField09 = new ExtCore.ExtCore_SmartLabel(context, "Voter_UserField09");
            }

            set
            {
                _Voter_UserField09 = value;
            }
        }

        /// <summary>
        /// Id 46697 (46687 + 10).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_UserField10
        {
            get
            {
                if (_Voter_UserField10 is object)
                    return _Voter_UserField10;
                else
                    return _Voter_UserField10 = new ExtCore.ExtCore_SmartLabel(context, "Voter_UserField10");
            }

            set
            {
                _Voter_UserField10 = value;
            }
        }

        /// <summary>
        /// Id 46698 (46687 + 11).
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_UserField11
        {
            get
            {
                if (_Voter_UserField11 is object)
                    return _Voter_UserField11;
                else
                    return _Voter_UserField11 = new ExtCore.ExtCore_SmartLabel(context, "Voter_UserField11");
            }

            set
            {
                _Voter_UserField11 = value;
            }
        }

        /// <summary>
        /// Id 46699 (46687 + 12), the last voter user field.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_UserField12
        {
            get
            {
                if (_Voter_UserField12 is object)
                    return _Voter_UserField12;
                else
                    return _Voter_UserField12 = new ExtCore.ExtCore_SmartLabel(context, "Voter_UserField12");
            }

            set
            {
                _Voter_UserField12 = value;
            }
        }

        /// <summary>
        /// FindLabels does not look this up. It assigns the object VoterTitleRegistry holds at that
        /// moment, then reads this property's Label into context.global.VoterTitle. Before
        /// FindLabels runs, a read builds a separate default named Voter_Voter.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_Voter
        {
            get
            {
                if (_Voter_Voter is object)
                    return _Voter_Voter;
                else
                    return _Voter_Voter = new ExtCore.ExtCore_SmartLabel(context, "Voter_Voter");
            }

            set
            {
                _Voter_Voter = value;
            }
        }

        /// <summary>
        /// Loaded with 46686, one above the id of VoterTitleRegistry.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_VoterID
        {
            get
            {
                if (_Voter_VoterID is object)
                    return _Voter_VoterID;
                else
                    return _Voter_VoterID = new ExtCore.ExtCore_SmartLabel(context, "Voter_VoterID");
            }

            set
            {
                _Voter_VoterID = value;
            }
        }

        /// <summary>
        /// Loaded with 46950. VoterEvent_User002 takes 46951, while 003 and 004 come from a
        /// separate pair, 52827 and 52828.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel VoterEvent_User001
        {
            get
            {
                if (_VoterEvent_User001 is object)
                    return _VoterEvent_User001;
                else
                    return _VoterEvent_User001 = new ExtCore.ExtCore_SmartLabel(context, "VoterEvent_User001");
            }

            set
            {
                _VoterEvent_User001 = value;
            }
        }

        /// <summary>
        /// Id 46951.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel VoterEvent_User002
        {
            get
            {
                if (_VoterEvent_User002 is object)
                    return _VoterEvent_User002;
                else
                    return _VoterEvent_User002 = new ExtCore.ExtCore_SmartLabel(context, "VoterEvent_User002");
            }

            set
            {
                _VoterEvent_User002 = value;
            }
        }

        /// <summary>
        /// Id 52827.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel VoterEvent_User003
        {
            get
            {
                if (_VoterEvent_User003 is object)
                    return _VoterEvent_User003;
                else
                    return _VoterEvent_User003 = new ExtCore.ExtCore_SmartLabel(context, "VoterEvent_User003");
            }

            set
            {
                _VoterEvent_User003 = value;
            }
        }

        /// <summary>
        /// Id 52828.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel VoterEvent_User004
        {
            get
            {
                if (_VoterEvent_User004 is object)
                    return _VoterEvent_User004;
                else
                    return _VoterEvent_User004 = new ExtCore.ExtCore_SmartLabel(context, "VoterEvent_User004");
            }

            set
            {
                _VoterEvent_User004 = value;
            }
        }

        /// <summary>
        /// Loaded with 46685. FindLabels reads this property right after assigning it and copies
        /// the result into Voter_Voter. Replacing this label later through the setter therefore
        /// leaves Voter_Voter holding the earlier object.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel VoterTitleRegistry
        {
            get
            {
                if (_VoterTitleRegistry is object)
                    return _VoterTitleRegistry;
                else
                    return _VoterTitleRegistry = new ExtCore.ExtCore_SmartLabel(context, "VoterTitleRegistry");
            }

            set
            {
                _VoterTitleRegistry = value;
            }
        }

        // VoterLabels.Voter now points to the same thing as VoterLabels.VoterTitleRegistry (see FindLabels)

        private ExtCore.ExtCore_SmartLabel _Voter_Employer;

        /// <summary>
        /// Loaded with 53044. FindLabels assigns it between General_Cell and the voter user fields.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Voter_Employer
        {
            get
            {
                if (_Voter_Employer is object)
                    return _Voter_Employer;
                else
                    return _Voter_Employer = new ExtCore.ExtCore_SmartLabel(context, "Voter_Employer");
            }

            set
            {
                _Voter_Employer = value;
            }
        }
        /// <summary>
        /// Third group of backing stores, for the named district labels. FindLabels fills all ten
        /// from ids 50505 to 50514.
        /// </summary>
        private ExtCore.ExtCore_SmartLabel _Address_CityCouncilDistrict;
        private ExtCore.ExtCore_SmartLabel _Address_CommissionerDistrict;
        private ExtCore.ExtCore_SmartLabel _Address_HospitalDistrict;
        private ExtCore.ExtCore_SmartLabel _Address_McdName;
        private ExtCore.ExtCore_SmartLabel _Address_McdCode;
        private ExtCore.ExtCore_SmartLabel _Address_ParkDistrict;
        private ExtCore.ExtCore_SmartLabel _Address_SchoolDistrict;
        private ExtCore.ExtCore_SmartLabel _Address_SchoolSub_BoardDistrict;
        private ExtCore.ExtCore_SmartLabel _Address_SoilWaterDistrict;
        private ExtCore.ExtCore_SmartLabel _Address_StateBoard_BESE;

        /// <summary>
        /// Loaded with 50510, and assigned second to last of the ten named district labels.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_CityCouncilDistrict
        {
            get
            {
                if (_Address_CityCouncilDistrict is object)
                    return _Address_CityCouncilDistrict;
                else
                    return _Address_CityCouncilDistrict = new ExtCore.ExtCore_SmartLabel(context, "Address_CityCouncilDistrict");
            }

            set
            {
                _Address_CityCouncilDistrict = value;
            }
        }
        /// <summary>
        /// Id 50505 is the lowest of the run, yet FindLabels assigns this label last of the ten.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_CommissionerDistrict
        {
            get
            {
                if (_Address_CommissionerDistrict is object)
                    return _Address_CommissionerDistrict;
                else
                    return _Address_CommissionerDistrict = new ExtCore.ExtCore_SmartLabel(context, "Address_CommissionerDistrict");
            }

            set
            {
                _Address_CommissionerDistrict = value;
            }
        }
        /// <summary>
        /// Id 50508. This is the first of the ten named district labels that FindLabels assigns.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_HospitalDistrict
        {
            get
            {
                if (_Address_HospitalDistrict is object)
                    return _Address_HospitalDistrict;
                else
                    return _Address_HospitalDistrict = new ExtCore.ExtCore_SmartLabel(context, "Address_HospitalDistrict");
            }

            set
            {
                _Address_HospitalDistrict = value;
            }
        }
        /// <summary>
        /// Id 50512. It is assigned just after Address_McdCode, even though its id is lower.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_McdName
        {
            get
            {
                if (_Address_McdName is object)
                    return _Address_McdName;
                else
                    return _Address_McdName = new ExtCore.ExtCore_SmartLabel(context, "Address_McdName");
            }

            set
            {
                _Address_McdName = value;
            }
        }
        /// <summary>
        /// Id 50513, assigned second in the named district group.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_McdCode
        {
            get
            {
                if (_Address_McdCode is object)
                    return _Address_McdCode;
                else
                    return _Address_McdCode = new ExtCore.ExtCore_SmartLabel(context, "Address_McdCode");
            }

            set
            {
                _Address_McdCode = value;
            }
        }
        /// <summary>
        /// Id 50509.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_ParkDistrict
        {
            get
            {
                if (_Address_ParkDistrict is object)
                    return _Address_ParkDistrict;
                else
                    return _Address_ParkDistrict = new ExtCore.ExtCore_SmartLabel(context, "Address_ParkDistrict");
            }

            set
            {
                _Address_ParkDistrict = value;
            }
        }
        /// <summary>
        /// Id 50506.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_SchoolDistrict
        {
            get
            {
                if (_Address_SchoolDistrict is object)
                    return _Address_SchoolDistrict;
                else
                    return _Address_SchoolDistrict = new ExtCore.ExtCore_SmartLabel(context, "Address_SchoolDistrict");
            }

            set
            {
                _Address_SchoolDistrict = value;
            }
        }
        /// <summary>
        /// Id 50507, looked up right after Address_SchoolDistrict.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_SchoolSub_BoardDistrict
        {
            get
            {
                if (_Address_SchoolSub_BoardDistrict is object)
                    return _Address_SchoolSub_BoardDistrict;
                else
                    return _Address_SchoolSub_BoardDistrict = new ExtCore.ExtCore_SmartLabel(context, "Address_SchoolSub_BoardDistrict");
            }

            set
            {
                _Address_SchoolSub_BoardDistrict = value;
            }
        }
        /// <summary>
        /// Id 50511.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_SoilWaterDistrict
        {
            get
            {
                if (_Address_SoilWaterDistrict is object)
                    return _Address_SoilWaterDistrict;
                else
                    return _Address_SoilWaterDistrict = new ExtCore.ExtCore_SmartLabel(context, "Address_SoilWaterDistrict");
            }

            set
            {
                _Address_SoilWaterDistrict = value;
            }
        }
        /// <summary>
        /// Id 50514, the highest id of the named district run.
        /// </summary>
        public ExtCore.ExtCore_SmartLabel Address_StateBoard_BESE
        {
            get
            {
                if (_Address_StateBoard_BESE is object)
                    return _Address_StateBoard_BESE;
                else
                    return _Address_StateBoard_BESE = new ExtCore.ExtCore_SmartLabel(context, "Address_StateBoard_BESE");
            }

            set
            {
                _Address_StateBoard_BESE = value;
            }
        }

        // Constructor
        public TrlCore_Global_Label(TrlCore_Context context)
        {
            // Only the context is stored. No label is looked up and sqlcustomcolumnlabel stays
            // null, so the label properties serve name-based defaults until GetLabel or
            // GetLabelMobile runs.
            this.context = context;
        }

        /// <summary>
        /// Replaces each looked-up property with FindLabel(id, flgAllowEdit) in a fixed order,
        /// passing the same edit flag to every call. It requires sqlcustomcolumnlabel to be set and
        /// loaded; GetLabel and GetLabelMobile call it right after loading. Order matters in one
        /// place: VoterTitleRegistry must be assigned before Voter_Voter copies it. Calling it
        /// again repeats every lookup and overwrites every assigned property, but the six
        /// properties it never assigns keep whatever they hold.
        /// </summary>
        public void FindLabels(bool flgAllowEdit)
        {
            // Each assignment runs through the property setter, so it discards any default label
            // an earlier read cached. If FindLabel gives null, the getter rebuilds a name-based
            // default on the next read.
            Card_Lawn_CD = sqlcustomcolumnlabel.FindLabel(46707, flgAllowEdit);

            // A second lookup of 46707, this time for the address version of the same label.
            Address_CD = sqlcustomcolumnlabel.FindLabel(46707, flgAllowEdit);

            Card_Lawn_LD = sqlcustomcolumnlabel.FindLabel(46709, flgAllowEdit);

            Address_LD = sqlcustomcolumnlabel.FindLabel(46709, flgAllowEdit);

            // Id 46710 is used only for Card_CD_LD.
            Card_CD_LD = sqlcustomcolumnlabel.FindLabel(46710, flgAllowEdit);

            // Id 46713 is fetched here for the card label, and again further down for
            // Address_Ward.
            Card_Lawn_Ward_LD_CD = sqlcustomcolumnlabel.FindLabel(46713, flgAllowEdit);

            Address_SD = sqlcustomcolumnlabel.FindLabel(46708, flgAllowEdit);

            Address_County = sqlcustomcolumnlabel.FindLabel(46706, flgAllowEdit);

            // Ids 46712 and 46711 each fill a card label first and then the matching address
            // label.
            Card_Lawn_PrecinctName_Code = sqlcustomcolumnlabel.FindLabel(46712, flgAllowEdit);

            Address_PrecinctName = sqlcustomcolumnlabel.FindLabel(46712, flgAllowEdit);

            Card_Lawn_PrecinctCode = sqlcustomcolumnlabel.FindLabel(46711, flgAllowEdit);

            Address_PrecinctCode = sqlcustomcolumnlabel.FindLabel(46711, flgAllowEdit);

            Address_Ward = sqlcustomcolumnlabel.FindLabel(46713, flgAllowEdit);

            // The three general address-line labels use consecutive ids 46952 to 46954.
            General_CityStateZip = sqlcustomcolumnlabel.FindLabel(46952, flgAllowEdit);

            General_State = sqlcustomcolumnlabel.FindLabel(46953, flgAllowEdit);

            General_Zip = sqlcustomcolumnlabel.FindLabel(46954, flgAllowEdit);

            // Start of the first address user field run: 46715 through 46724 for fields 01 to 10.
            Address_UserField01 = sqlcustomcolumnlabel.FindLabel(46715, flgAllowEdit);

            Address_UserField02 = sqlcustomcolumnlabel.FindLabel(46716, flgAllowEdit);

            Address_UserField03 = sqlcustomcolumnlabel.FindLabel(46717, flgAllowEdit);

            Address_UserField04 = sqlcustomcolumnlabel.FindLabel(46718, flgAllowEdit);

            Address_UserField05 = sqlcustomcolumnlabel.FindLabel(46719, flgAllowEdit);

            Address_UserField06 = sqlcustomcolumnlabel.FindLabel(46720, flgAllowEdit);

            Address_UserField07 = sqlcustomcolumnlabel.FindLabel(46721, flgAllowEdit);

            Address_UserField08 = sqlcustomcolumnlabel.FindLabel(46722, flgAllowEdit);

            Address_UserField09 = sqlcustomcolumnlabel.FindLabel(46723, flgAllowEdit);

            Address_UserField10 = sqlcustomcolumnlabel.FindLabel(46724, flgAllowEdit);

            // The second run, 48454 through 48503, covers fields 11 to 60 with no gaps.
            Address_UserField11 = sqlcustomcolumnlabel.FindLabel(48454, flgAllowEdit);

            Address_UserField12 = sqlcustomcolumnlabel.FindLabel(48455, flgAllowEdit);

            Address_UserField13 = sqlcustomcolumnlabel.FindLabel(48456, flgAllowEdit);

            Address_UserField14 = sqlcustomcolumnlabel.FindLabel(48457, flgAllowEdit);

            Address_UserField15 = sqlcustomcolumnlabel.FindLabel(48458, flgAllowEdit);

            Address_UserField16 = sqlcustomcolumnlabel.FindLabel(48459, flgAllowEdit);

            Address_UserField17 = sqlcustomcolumnlabel.FindLabel(48460, flgAllowEdit);

            Address_UserField18 = sqlcustomcolumnlabel.FindLabel(48461, flgAllowEdit);

            Address_UserField19 = sqlcustomcolumnlabel.FindLabel(48462, flgAllowEdit);

            Address_UserField20 = sqlcustomcolumnlabel.FindLabel(48463, flgAllowEdit);

            Address_UserField21 = sqlcustomcolumnlabel.FindLabel(48464, flgAllowEdit);

            Address_UserField22 = sqlcustomcolumnlabel.FindLabel(48465, flgAllowEdit);

            Address_UserField23 = sqlcustomcolumnlabel.FindLabel(48466, flgAllowEdit);

            Address_UserField24 = sqlcustomcolumnlabel.FindLabel(48467, flgAllowEdit);

            Address_UserField25 = sqlcustomcolumnlabel.FindLabel(48468, flgAllowEdit);

            Address_UserField26 = sqlcustomcolumnlabel.FindLabel(48469, flgAllowEdit);

            Address_UserField27 = sqlcustomcolumnlabel.FindLabel(48470, flgAllowEdit);

            Address_UserField28 = sqlcustomcolumnlabel.FindLabel(48471, flgAllowEdit);

            Address_UserField29 = sqlcustomcolumnlabel.FindLabel(48472, flgAllowEdit);

            Address_UserField30 = sqlcustomcolumnlabel.FindLabel(48473, flgAllowEdit);

            Address_UserField31 = sqlcustomcolumnlabel.FindLabel(48474, flgAllowEdit);

            Address_UserField32 = sqlcustomcolumnlabel.FindLabel(48475, flgAllowEdit);

            Address_UserField33 = sqlcustomcolumnlabel.FindLabel(48476, flgAllowEdit);

            Address_UserField34 = sqlcustomcolumnlabel.FindLabel(48477, flgAllowEdit);

            Address_UserField35 = sqlcustomcolumnlabel.FindLabel(48478, flgAllowEdit);

            Address_UserField36 = sqlcustomcolumnlabel.FindLabel(48479, flgAllowEdit);

            Address_UserField37 = sqlcustomcolumnlabel.FindLabel(48480, flgAllowEdit);

            Address_UserField38 = sqlcustomcolumnlabel.FindLabel(48481, flgAllowEdit);

            Address_UserField39 = sqlcustomcolumnlabel.FindLabel(48482, flgAllowEdit);

            Address_UserField40 = sqlcustomcolumnlabel.FindLabel(48483, flgAllowEdit);

            Address_UserField41 = sqlcustomcolumnlabel.FindLabel(48484, flgAllowEdit);

            Address_UserField42 = sqlcustomcolumnlabel.FindLabel(48485, flgAllowEdit);

            Address_UserField43 = sqlcustomcolumnlabel.FindLabel(48486, flgAllowEdit);

            Address_UserField44 = sqlcustomcolumnlabel.FindLabel(48487, flgAllowEdit);

            Address_UserField45 = sqlcustomcolumnlabel.FindLabel(48488, flgAllowEdit);

            Address_UserField46 = sqlcustomcolumnlabel.FindLabel(48489, flgAllowEdit);

            Address_UserField47 = sqlcustomcolumnlabel.FindLabel(48490, flgAllowEdit);

            Address_UserField48 = sqlcustomcolumnlabel.FindLabel(48491, flgAllowEdit);

            Address_UserField49 = sqlcustomcolumnlabel.FindLabel(48492, flgAllowEdit);

            Address_UserField50 = sqlcustomcolumnlabel.FindLabel(48493, flgAllowEdit);

            Address_UserField51 = sqlcustomcolumnlabel.FindLabel(48494, flgAllowEdit);

            Address_UserField52 = sqlcustomcolumnlabel.FindLabel(48495, flgAllowEdit);

            Address_UserField53 = sqlcustomcolumnlabel.FindLabel(48496, flgAllowEdit);

            Address_UserField54 = sqlcustomcolumnlabel.FindLabel(48497, flgAllowEdit);

            Address_UserField55 = sqlcustomcolumnlabel.FindLabel(48498, flgAllowEdit);

            Address_UserField56 = sqlcustomcolumnlabel.FindLabel(48499, flgAllowEdit);

            Address_UserField57 = sqlcustomcolumnlabel.FindLabel(48500, flgAllowEdit);

            Address_UserField58 = sqlcustomcolumnlabel.FindLabel(48501, flgAllowEdit);

            Address_UserField59 = sqlcustomcolumnlabel.FindLabel(48502, flgAllowEdit);

            Address_UserField60 = sqlcustomcolumnlabel.FindLabel(48503, flgAllowEdit);

            // The tab label is assigned before the fifteen numbered district fields, which follow
            // with 46957 to 46971.
            Address_DistrictFieldTab = sqlcustomcolumnlabel.FindLabel(46972, flgAllowEdit);

            Address_DistrictField1 = sqlcustomcolumnlabel.FindLabel(46957, flgAllowEdit);

            Address_DistrictField2 = sqlcustomcolumnlabel.FindLabel(46958, flgAllowEdit);

            Address_DistrictField3 = sqlcustomcolumnlabel.FindLabel(46959, flgAllowEdit);

            Address_DistrictField4 = sqlcustomcolumnlabel.FindLabel(46960, flgAllowEdit);

            Address_DistrictField5 = sqlcustomcolumnlabel.FindLabel(46961, flgAllowEdit);

            Address_DistrictField6 = sqlcustomcolumnlabel.FindLabel(46962, flgAllowEdit);

            Address_DistrictField7 = sqlcustomcolumnlabel.FindLabel(46963, flgAllowEdit);

            Address_DistrictField8 = sqlcustomcolumnlabel.FindLabel(46964, flgAllowEdit);

            Address_DistrictField9 = sqlcustomcolumnlabel.FindLabel(46965, flgAllowEdit);

            Address_DistrictField10 = sqlcustomcolumnlabel.FindLabel(46966, flgAllowEdit);

            Address_DistrictField11 = sqlcustomcolumnlabel.FindLabel(46967, flgAllowEdit);

            Address_DistrictField12 = sqlcustomcolumnlabel.FindLabel(46968, flgAllowEdit);

            Address_DistrictField13 = sqlcustomcolumnlabel.FindLabel(46969, flgAllowEdit);

            Address_DistrictField14 = sqlcustomcolumnlabel.FindLabel(46970, flgAllowEdit);

            Address_DistrictField15 = sqlcustomcolumnlabel.FindLabel(46971, flgAllowEdit);

            // The named district labels, ids 50505 to 50514, are assigned in an order that does
            // not follow their ids.
            Address_HospitalDistrict = sqlcustomcolumnlabel.FindLabel(50508, flgAllowEdit);

            Address_McdCode = sqlcustomcolumnlabel.FindLabel(50513, flgAllowEdit);

            Address_McdName = sqlcustomcolumnlabel.FindLabel(50512, flgAllowEdit);

            Address_ParkDistrict = sqlcustomcolumnlabel.FindLabel(50509, flgAllowEdit);

            Address_SchoolDistrict = sqlcustomcolumnlabel.FindLabel(50506, flgAllowEdit);

            Address_SchoolSub_BoardDistrict = sqlcustomcolumnlabel.FindLabel(50507, flgAllowEdit);

            Address_SoilWaterDistrict = sqlcustomcolumnlabel.FindLabel(50511, flgAllowEdit);

            Address_StateBoard_BESE = sqlcustomcolumnlabel.FindLabel(50514, flgAllowEdit);

            Address_CityCouncilDistrict = sqlcustomcolumnlabel.FindLabel(50510, flgAllowEdit);

            Address_CommissionerDistrict = sqlcustomcolumnlabel.FindLabel(50505, flgAllowEdit);

            // Event user fields, ids 52619 to 52622.
            Event_UserField01 = sqlcustomcolumnlabel.FindLabel(52619, flgAllowEdit);

            Event_UserField02 = sqlcustomcolumnlabel.FindLabel(52620, flgAllowEdit);

            Event_UserField03 = sqlcustomcolumnlabel.FindLabel(52621, flgAllowEdit);

            Event_UserField04 = sqlcustomcolumnlabel.FindLabel(52622, flgAllowEdit);

            Voter_VoterID = sqlcustomcolumnlabel.FindLabel(46686, flgAllowEdit);

            // Must come before the next statement, because Voter_Voter takes whatever this
            // assignment leaves in VoterTitleRegistry.
            VoterTitleRegistry = sqlcustomcolumnlabel.FindLabel(46685, flgAllowEdit);

            // The right side goes through the VoterTitleRegistry getter. Even if FindLabel
            // returned null just above, the value copied is a non-null default named
            // VoterTitleRegistry, and both properties then hold that same object.
            Voter_Voter = VoterTitleRegistry;
            // Voter_Voter is read through its getter and cannot be null here, so reading Label
            // does not fail for a missing lookup. context and context.global must be non-null, or
            // this throws.
            context.global.VoterTitle = Voter_Voter.Label;

            // The remaining voter lookups mix voter, general and employer labels, and their ids do
            // not form one run.
            Voter_SecOfStVoter = sqlcustomcolumnlabel.FindLabel(46687, flgAllowEdit);

            Voter_SocialSecurity = sqlcustomcolumnlabel.FindLabel(46956, flgAllowEdit);

            General_Cell = sqlcustomcolumnlabel.FindLabel(46955, flgAllowEdit);

            Voter_Employer = sqlcustomcolumnlabel.FindLabel(53044, flgAllowEdit);

            // Voter user fields 01 to 12, ids 46688 to 46699.
            Voter_UserField01 = sqlcustomcolumnlabel.FindLabel(46688, flgAllowEdit);

            Voter_UserField02 = sqlcustomcolumnlabel.FindLabel(46689, flgAllowEdit);

            Voter_UserField03 = sqlcustomcolumnlabel.FindLabel(46690, flgAllowEdit);

            Voter_UserField04 = sqlcustomcolumnlabel.FindLabel(46691, flgAllowEdit);

            Voter_UserField05 = sqlcustomcolumnlabel.FindLabel(46692, flgAllowEdit);

            Voter_UserField06 = sqlcustomcolumnlabel.FindLabel(46693, flgAllowEdit);

            Voter_UserField07 = sqlcustomcolumnlabel.FindLabel(46694, flgAllowEdit);

            Voter_UserField08 = sqlcustomcolumnlabel.FindLabel(46695, flgAllowEdit);

            Voter_UserField09 = sqlcustomcolumnlabel.FindLabel(46696, flgAllowEdit);

            Voter_UserField10 = sqlcustomcolumnlabel.FindLabel(46697, flgAllowEdit);

            Voter_UserField11 = sqlcustomcolumnlabel.FindLabel(46698, flgAllowEdit);

            Voter_UserField12 = sqlcustomcolumnlabel.FindLabel(46699, flgAllowEdit);

            // User decimals (46703 to 46705) are assigned before user dates (46700 to 46702), even
            // though the date ids are lower.
            General_UserDecimal01 = sqlcustomcolumnlabel.FindLabel(46703, flgAllowEdit);

            General_UserDecimal02 = sqlcustomcolumnlabel.FindLabel(46704, flgAllowEdit);

            General_UserDecimal03 = sqlcustomcolumnlabel.FindLabel(46705, flgAllowEdit);

            General_UserFieldDate1 = sqlcustomcolumnlabel.FindLabel(46700, flgAllowEdit);

            General_UserFieldDate2 = sqlcustomcolumnlabel.FindLabel(46701, flgAllowEdit);

            General_UserFieldDate3 = sqlcustomcolumnlabel.FindLabel(46702, flgAllowEdit);

            // Custom derivations, ids 47966 to 47968.
            Voter_DerivationCustom01 = sqlcustomcolumnlabel.FindLabel(47966, flgAllowEdit);

            Voter_DerivationCustom02 = sqlcustomcolumnlabel.FindLabel(47967, flgAllowEdit);

            Voter_DerivationCustom03 = sqlcustomcolumnlabel.FindLabel(47968, flgAllowEdit);

            Voter_AttributionDerivation01 = sqlcustomcolumnlabel.FindLabel(48622, flgAllowEdit);

            // VoterEvent labels use two ids from one range (46950, 46951) and two from another
            // (52827, 52828).
            VoterEvent_User001 = sqlcustomcolumnlabel.FindLabel(46950, flgAllowEdit);

            VoterEvent_User002 = sqlcustomcolumnlabel.FindLabel(46951, flgAllowEdit);

            VoterEvent_User003 = sqlcustomcolumnlabel.FindLabel(52827, flgAllowEdit);

            VoterEvent_User004 = sqlcustomcolumnlabel.FindLabel(52828, flgAllowEdit);

            // ContributionNonMonetaryDecimal (46948) and General_Check (46949) have adjacent ids
            // and are assigned one after the other.
            ContributionNonMonetaryDecimal = sqlcustomcolumnlabel.FindLabel(46948, flgAllowEdit);

            General_Check = sqlcustomcolumnlabel.FindLabel(46949, flgAllowEdit);

            // Payee user fields, ids 52930 to 52933.
            Payee_UserField01 = sqlcustomcolumnlabel.FindLabel(52930, flgAllowEdit);

            Payee_UserField02 = sqlcustomcolumnlabel.FindLabel(52931, flgAllowEdit);

            Payee_UserField03 = sqlcustomcolumnlabel.FindLabel(52932, flgAllowEdit);

            Payee_UserField04 = sqlcustomcolumnlabel.FindLabel(52933, flgAllowEdit);

            // Contribution user labels 53072 and 53073 are the last lookups before the mode check.
            Contribution_User001 = sqlcustomcolumnlabel.FindLabel(53072, flgAllowEdit);

            Contribution_User_Dec1 = sqlcustomcolumnlabel.FindLabel(53073, flgAllowEdit);

            // ApplMode is held as an int, so the enum member is cast before comparing. In any
            // other mode ContributionTitle is left unchanged, not reset.
            if (context.global.ApplMode == (int)ExtCore.ExtCore_Enum_ApplMode.NonProfit)
            {
                // Besides VoterTitle, this is the only non-lookup value FindLabels writes. It
                // overwrites ContributionTitle on each call while the mode is NonProfit.
                context.global.ContributionTitle = "Donation";
            }

            return;
        }

        /// <summary>
        /// Blocking load path. It checks that the context has a primary database, builds the label
        /// table object on first use, reloads all rows ordered by LabelId, and then fills the
        /// properties through FindLabels. Each failure it detects throws ExtCore_Exception with a
        /// message, a source path, the method name and a number. In that case nothing is assigned
        /// to the label properties. Repeated calls reuse the table object and rerun the load and
        /// the lookups.
        /// </summary>
        public void GetLabel(bool flgAllowEdit)
        {
            // Checked before anything is created. A missing primary database leaves
            // sqlcustomcolumnlabel untouched, so a later call can still run the setup block.
            if (context.global.sqldatabasePrimary is null)
                throw new ExtCore.ExtCore_Exception("context.global.sqldatabasePrimary = null", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_Global_Label.CS", "GetLabel", 540 + 2);

            // Setup runs once per instance. Later calls reuse the existing object, with its
            // selected columns and data table.
            if (sqlcustomcolumnlabel is null)
            {
                sqlcustomcolumnlabel = new TrlCore_SqlTable_CustomColumnLabel(context);

                // Exactly four columns are selected, LabelId, ApplyToTableId, DefaultLabel and
                // CustomLabel, and all four are selected before CreateDataTable is called.
                sqlcustomcolumnlabel.SelectColumn(sqlcustomcolumnlabel.LabelId);
                sqlcustomcolumnlabel.SelectColumn(sqlcustomcolumnlabel.ApplyToTableId);
                sqlcustomcolumnlabel.SelectColumn(sqlcustomcolumnlabel.DefaultLabel);
                sqlcustomcolumnlabel.SelectColumn(sqlcustomcolumnlabel.CustomLabel);

                // The data table is created only during first setup, after the columns have been
                // chosen.
                sqlcustomcolumnlabel.CreateDataTable();

                // First sync check, made right after the data table exists and before any load.
                sqlcustomcolumnlabel.VerifyColumnsInSyncWithDescriptors();

                // This check sits inside the setup block and applies to the newly created object.
                if (sqlcustomcolumnlabel.sqldatabase is null)
                    throw new ExtCore.ExtCore_Exception("sqlcustomcolumnlabel.sqldatabaseProperty == null -- location 1", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_Global_Label.CS", "GetLabel", 554 + 2);
            }

            // Repeated outside the block, so it also covers an object kept from an earlier call or
            // assigned through the public setter. The message text tells the two checks apart.
            if (sqlcustomcolumnlabel.sqldatabase is null)
                throw new ExtCore.ExtCore_Exception("sqlcustomcolumnlabel.sqldatabaseProperty == null -- location 2", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_Global_Label.CS", "GetLabel", 565 + 2);

            // Second sync check. It runs on every call, before ordering and loading.
            sqlcustomcolumnlabel.VerifyColumnsInSyncWithDescriptors();
            // The ordering by LabelId and InitializeSearch are both set before SqlLoad is called.
            sqlcustomcolumnlabel.SetOrder(sqlcustomcolumnlabel.LabelId);

            sqlcustomcolumnlabel.InitializeSearch();
            // Loads synchronously. FindLabels runs only after this returns.
            sqlcustomcolumnlabel.SqlLoad();

            // The edit flag passed to GetLabel goes unchanged to every FindLabel call.
            FindLabels(flgAllowEdit);
            // A final sync check after the lookups. GetLabel thus checks sync at three points on
            // first setup and at two on later calls.
            sqlcustomcolumnlabel.VerifyColumnsInSyncWithDescriptors();
        }

        /// <summary>
        /// Awaitable counterpart of GetLabel, using SqlLoad_Async. It builds the same four-column
        /// table object on first use and shares it with GetLabel, so either method can run first.
        /// It does not check the primary database, does not null-check sqldatabase and does not
        /// call VerifyColumnsInSyncWithDescriptors. The task completes once FindLabels has run, and
        /// any exception from the load or the lookups surfaces through the task.
        /// </summary>
        public async Task<int> GetLabelMobile(bool flgAllowEdit)
        {
            // The same one-time setup as in GetLabel. An object created there, or assigned through
            // the setter, is reused.
            if (sqlcustomcolumnlabel is null)
            {
                sqlcustomcolumnlabel = new TrlCore_SqlTable_CustomColumnLabel(context);

                sqlcustomcolumnlabel.SelectColumn(sqlcustomcolumnlabel.LabelId);
                sqlcustomcolumnlabel.SelectColumn(sqlcustomcolumnlabel.ApplyToTableId);
                sqlcustomcolumnlabel.SelectColumn(sqlcustomcolumnlabel.DefaultLabel);
                sqlcustomcolumnlabel.SelectColumn(sqlcustomcolumnlabel.CustomLabel);

                // As in GetLabel, the data table is created only on first setup, after the four
                // columns are chosen.
                sqlcustomcolumnlabel.CreateDataTable();
            }

            // Order and search are reset before every load, as in GetLabel.
            sqlcustomcolumnlabel.SetOrder(sqlcustomcolumnlabel.LabelId);

            sqlcustomcolumnlabel.InitializeSearch();
            // FindLabels is called only after this await completes, so the asynchronous load has
            // finished before any property is assigned.
            await sqlcustomcolumnlabel.SqlLoad_Async();

            int rows = sqlcustomcolumnlabel.RowCountGeneric;

            // Assigns the properties with the same edit-flag handling as GetLabel.
            FindLabels(flgAllowEdit);

            // The task's value is the constant 0 whenever the method completes normally.
            return 0;
        }

        // Initialization
        public void Initialize()
        {
        }
    }
}
