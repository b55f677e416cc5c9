using System.Diagnostics.CodeAnalysis;
using ExtCore;

namespace TrlCore
{
    //=========================================================
    //
    //=========================================================

    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class TrlCore_EmailAddress
    {
        //----- Class custom properties ------------

        #region CustomPropertyData

        public static string DataTeam
        {
            // Each getter returns a literal string with no lookup or configuration.
            get { return "data@company.example"; }
        }

        #endregion

        #region CustomPropertyWebservice

        public static string Webservice
        {
            get { return "webservice@company.example"; }
        }

        #endregion

        #region CustomPropertyPat

        public static string Pat
        {
            get { return "staff1@company.example"; }
        }

        #endregion

        #region CustomPropertyJim

        public static string Jim
        {
            get { return "staff2@company.example"; }
        }

        #endregion

        #region CustomPropertyJoel

        public static string Joel
        {
            get { return "staff3@company.example"; }
        }

        #endregion

        #region CustomPropertyKevin

        public static string Kevin
        {
            get { return "staff4@company.example"; }
        }

        #endregion

        #region CustomPropertyMark

        public static string Mark
        {
            get { return "staff5@company.example"; }
        }

        #endregion

        #region CustomPropertySupport

        /// <summary>
        /// Static members only; the empty constructor creates an instance that holds no data.
        /// </summary>
        public static string Support
        {
            get { return "support@company.example"; }
        }

        #endregion


        //----- Class constructors --------------

        //-------------------------------------------

        public  TrlCore_EmailAddress()
        {
        }
    }
}
