/*
 * Loads four lookup tables (project categories, employees, products and releases) from SQL table
 * wrappers into id-to-text lists, and answers lookups by id. It also maps the current user id to a
 * sender address and a task status code to a label. Each plural Get loader is guarded by its SQL
 * wrapper field: once that field is set, later calls return at once. Each single-item getter calls
 * its loader before indexing, so callers need no setup order. The lists stay public and filled for
 * the life of the instance.
 */
using System;

using System.IO;
using System.Reflection;

using ExtCore;

namespace TrlCore {
    public class TrlCore_Int_Global {
        public TrlCore_Context context;

        public Boolean IsInitialized;

        public ExtCore_GenericList_String CategoryList;
        public ExtCore_GenericList_String EmployeeList;
        public ExtCore_GenericList_String ProductList;
        public ExtCore_GenericList_String ReleaseList;

        public Assembly Assembly;

        public TrlCore_SqlTable_ProjectCategory sqlprojectcategory { get; set; }
        public TrlCore_SqlTable_Employee sqlemployee { get; set; }
        public TrlCore_SqlTable_ProductInternal sqlproduct { get; set; }
        public TrlCore_SqlTable_ProductRelease sqlrelease { get; set; }

        public TrlCore_Int_Global(TrlCore_Context context) {
            this.context = context;
        }

        /// <summary>
        /// The guard checks the wrapper, not CategoryList, so the list can exist and even hold
        /// entries while the load still runs.
        /// </summary>
        public void GetCategories() {
            if (sqlprojectcategory != null)
                return;
            // An existing list is reused rather than replaced, so the loaded rows go into whatever
            // list is already there.
            if (CategoryList == null)
                CategoryList = new ExtCore_GenericList_String((ExtCore_Context)context);
            // The wrapper is assigned before SelectAll and SqlLoad run, so if either throws, the
            // field is already non-null and later calls return without trying again.
            sqlprojectcategory = new TrlCore_SqlTable_ProjectCategory(context);
            sqlprojectcategory.SelectAll();
            sqlprojectcategory.SqlLoad();
            // GetData copies row index into the wrapper's column fields, which are then read as id
            // and description; a row with id 7 and description "Support" is passed to Create as 7
            // and "Support".
            for (var index = 0; index < sqlprojectcategory.dtable.Rows.Count; ++index) {
                sqlprojectcategory.GetData(index);
                CategoryList.Create(sqlprojectcategory.ProjectCategoryId.Data, sqlprojectcategory.Description.Text);
            }
        }

        /// <summary>
        /// Loads on first use, then indexes the list with the category id; what an unknown id
        /// returns is decided by the list's indexer.
        /// </summary>
        public string GetCategory(int intCategoryKey) {
            GetCategories();
            return CategoryList[intCategoryKey];
        }

        /// <summary>
        /// Ids 1 and 3 pick the same address as the default case, so every user id except 2, 4 and
        /// 5 gets TrlCore_EmailAddress.Webservice.
        /// </summary>
        public string GetEmailFromAddress() {
            string strEmailFrom;
            switch (context.global.UserId) {
                case 1:
                    strEmailFrom = TrlCore_EmailAddress.Webservice;
                    break;
                case 3:
                    strEmailFrom = TrlCore_EmailAddress.Webservice;
                    break;
                case 2:
                    strEmailFrom = TrlCore_EmailAddress.Pat;
                    break;
                case 5:
                    strEmailFrom = "staff.one@company.example";
                    break;
                case 4:
                    strEmailFrom = "staff.two@company.example";
                    break;
                default:
                    strEmailFrom = TrlCore_EmailAddress.Webservice;
                    break;
            }
            return strEmailFrom;
        }

        /// <summary>
        /// Same lazy pattern as GetCategory, indexed by employee id.
        /// </summary>
        public string GetEmployee(int intEmployeeId) {
            GetEmployees();
            return EmployeeList[intEmployeeId];
        }

        public void GetEmployees() {
            if (sqlemployee != null)
                return;
            if (EmployeeList == null)
                EmployeeList = new ExtCore_GenericList_String((ExtCore_Context)context);
            sqlemployee = new TrlCore_SqlTable_Employee(context);
            sqlemployee.SelectAll();
            sqlemployee.SqlLoad();
            string text;
            for (var index = 0; index < sqlemployee.dtable.Rows.Count; ++index) {
                sqlemployee.GetData(index);
                // The name is first and last name joined by one space, so "First" and "Last"
                // become "First Last"; an empty first name leaves a leading space.
                text = sqlemployee.FirstName.Text + " " + sqlemployee.LastName.Text;
                EmployeeList.Create(sqlemployee.EmployeeId.Data, text);
            }
        }

        public string GetProduct(int intProductId) {
            GetProducts();
            return ProductList[intProductId];
        }

        /// <summary>
        /// Same load-once pattern as GetCategories, keyed by ProductId with Name as the text.
        /// </summary>
        public void GetProducts() {
            if (sqlproduct != null)
                return;
            if (ProductList == null)
                ProductList = new ExtCore_GenericList_String((ExtCore_Context)context);
            sqlproduct = new TrlCore_SqlTable_ProductInternal(context);
            sqlproduct.SelectAll();
            sqlproduct.SqlLoad();
            for (var index = 0; index < sqlproduct.dtable.Rows.Count; ++index) {
                sqlproduct.GetData(index);
                ProductList.Create(sqlproduct.ProductId.Data, sqlproduct.Name.Text);
            }
        }

        public void GetRegistry() {
        }

        /// <summary>
        /// Loads the releases on first use, then indexes by release id.
        /// </summary>
        public string GetRelease(int intRelId) {
            GetReleases();
            return ReleaseList[intRelId];
        }

        /// <summary>
        /// Same load-once pattern, keyed by ReleaseId with ReleaseName as the text.
        /// </summary>
        public void GetReleases() {
            if (sqlrelease != null)
                return;
            if (ReleaseList == null)
                ReleaseList = new ExtCore_GenericList_String((ExtCore_Context)context);
            sqlrelease = new TrlCore_SqlTable_ProductRelease(context);
            sqlrelease.SelectAll();
            sqlrelease.SqlLoad();
            for (var index = 0; index < sqlrelease.dtable.Rows.Count; ++index) {
                sqlrelease.GetData(index);
                ReleaseList.Create(sqlrelease.ReleaseId.Data, sqlrelease.ReleaseName.Text);
            }
        }

        /// <summary>
        /// Only the six listed codes have labels; any other value, zero and negatives included,
        /// returns "&lt;unknown&gt;" rather than throwing.
        /// </summary>
        public string GetTaskStatus(int intStatus) {
            string str;
            switch (intStatus) {
                case 21672:
                    str = "Created";
                    break;
                case 21673:
                    str = "Started";
                    break;
                case 21674:
                    str = "Waiting";
                    break;
                case 21675:
                    str = "Completed";
                    break;
                case 22103:
                    str = "Canceled";
                    break;
                case 22104:
                    str = "Approval";
                    break;
                default:
                    str = "<unknown>";
                    break;
            }
            return str;
        }
    }
}
