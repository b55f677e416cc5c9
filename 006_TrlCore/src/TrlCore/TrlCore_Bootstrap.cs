/*
 * Recreates a directory tree on disk from deploy-item rows stored in the database, writing each
 * file's stored bytes and timestamps. CopyAllFromLicense takes an already-loaded set of item rows
 * for one folder and creates the target directory. It writes every non-folder row as a file from
 * its deploy-content row, then loads each folder row's children and recurses into a matching
 * subdirectory. NestingDepth is shared across the recursion as a depth guard, and LogMessage must
 * be assigned before the call because every step reports through it. Repair mode leaves existing
 * directories and files untouched and creates only what is missing.
 */
using System.Data;
using System.IO;

using ExtCore;

namespace TrlCore
{
    public class TrlCore_Bootstrap
    {
        /// <summary>
        /// Passed into every table object this class creates, so each query made during the
        /// recursion uses the same context.
        /// </summary>
        public TrlCore_Context context { get; set; }
        /// <summary>
        /// Counts active CopyAllFromLicense frames; it is incremented on entry and decremented in
        /// the finally block, so it returns to its prior value even when an exception propagates.
        /// </summary>
        public int NestingDepth { get; set; }
        public ExtCore_Delegate_String LogMessage { get; set; }

        public TrlCore_Bootstrap(TrlCore_Context context)
        {
            this.context = context;
        }
        /// <summary>
        /// sqldeployitem must already hold its rows in dtable, since this method only walks them
        /// and never queries the current folder itself; flgSkipCertainSubDirs applies only at this
        /// level because the recursive call passes false.
        /// </summary>
        public void CopyAllFromLicense(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_DeployItem sqldeployitem, DirectoryInfo diTarget, bool flgSkipCertainSubDirs, bool flgRepairMode)
        {
            string strVariation;

            NestingDepth++;

            // Up to 20 nested calls are allowed and the 21st throws, with the finally block still
            // undoing its increment; a fresh instance called on a root with 19 levels of
            // subfolders reaches exactly 20.
            if(NestingDepth>20)
            {
                throw new ExtCore_Exception("Nesting depth limit exceeded -- probably in a recursive loop.", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_Bootstrap.CS", "CopyAllFromLicense", 27);
            }

            try
            {
                // Outside repair mode the directory is created without a check;
                // Directory.CreateDirectory does nothing if it already exists, so only the log
                // message differs.
                if(flgRepairMode)
                {
                    if(Directory.Exists(diTarget.FullName))
                    {
                        LogMessage("Skipping directory creation \"" + diTarget.FullName + "\" -- it already exists");
                    }
                    else
                    {
                        LogMessage("Creating directory \"" + diTarget.FullName + "\" ...");
                        Directory.CreateDirectory(diTarget.FullName);
                    }
                }
                else
                {
                    LogMessage("Creating directory \"" + diTarget.FullName + "\" ...");
                    Directory.CreateDirectory(diTarget.FullName);
                }

                // Files are written in a first pass and folders are handled in a second pass, so a
                // folder's own files exist before any recursion into its subfolders.
                for(int i=0;i<(sqldeployitem.dtable).Rows.Count;i++)
                {
                    // Loads row i into the column objects (IsFolder, Name, DeployContentId) that
                    // the following lines read.
                    sqldeployitem.GetData(i);

                    if(sqldeployitem.IsFolder.Data==false)
                    {
                        // A new content table is built for each file, and only size, dates and
                        // bytes are selected before reading the row whose id is DeployContentId.
                        TrlCore_SqlTable_DeployContent sqldeploycontent = new TrlCore_SqlTable_DeployContent(context, sqlconn.sqldatabase);

                        sqldeploycontent.SelectColumn(sqldeploycontent.ContentSize);
                        sqldeploycontent.SelectColumn(sqldeploycontent.DateCreatedUTC);
                        sqldeploycontent.SelectColumn(sqldeploycontent.DateUpdatedUTC);

                        sqldeploycontent.SelectColumn(sqldeploycontent.Content);
                        sqldeploycontent.SqlRead(sqlconn, sqldeployitem.DeployContentId.Data);

                        string strFilePath = Path.Combine(diTarget.FullName, sqldeployitem.Name.Text);

                        if(flgRepairMode)
                        {
                            if(File.Exists(strFilePath))
                            {
                                LogMessage("Skipping file creation \"" + strFilePath + "\" -- it already exists");
                            }
                            else
                            {
                                LogMessage("Creating file \"" + strFilePath + "\" ...");
                                FileStream fs = System.IO.File.Create(strFilePath);
                                // Writes ContentSize bytes from the start of Content, so the
                                // stored size, not the array length, sets the file length.
                                fs.Write(sqldeploycontent.Content.Data, 0, sqldeploycontent.ContentSize.Data);
                                fs.Close();

                                // The timestamps are applied after the stream is closed, so the
                                // write itself cannot overwrite the stored last-write time.
                                File.SetCreationTimeUtc(strFilePath, sqldeploycontent.DateCreatedUTC.Data);
                                File.SetLastWriteTimeUtc(strFilePath, sqldeploycontent.DateUpdatedUTC.Data);
                            }
                        }
                        else
                        {
                            LogMessage("Creating file \"" + strFilePath + "\" ...");

                            FileStream fs = System.IO.File.Create(strFilePath);
                            fs.Write(sqldeploycontent.Content.Data, 0, sqldeploycontent.ContentSize.Data);
                            fs.Close();

                            File.SetCreationTimeUtc(strFilePath, sqldeploycontent.DateCreatedUTC.Data);
                            File.SetLastWriteTimeUtc(strFilePath, sqldeploycontent.DateUpdatedUTC.Data);
                        }

                    }
                }

                for(int i=0;i<(sqldeployitem.dtable).Rows.Count;i++)
                {
                    sqldeployitem.GetData(i);

                    if(sqldeployitem.IsFolder.Data==true)
                    {
                        // Names are compared case-sensitively against exactly app.publish, publish
                        // and FEC; matching folders and everything beneath them are not copied.
                        if(flgSkipCertainSubDirs==true)
                        {
                            strVariation = sqldeployitem.Name.Text;

                            if(strVariation=="app.publish")
                            {
                                continue;
                            }
                            if(strVariation=="publish")
                            {
                                continue;
                            }
                            if(strVariation=="FEC")
                            {
                                continue;
                            }
                        }

                        // The child query selects the columns this method reads, filters on
                        // ParentId equal to the current folder's DeployItemId and orders by
                        // DeployItemId, which produces the loaded row set the recursive call
                        // expects.
                        TrlCore_SqlTable_DeployItem sqldeployitemchild = new TrlCore_SqlTable_DeployItem(context, sqlconn.sqldatabase);

                        sqldeployitemchild.SelectColumn(sqldeployitemchild.DeployItemId);
                        sqldeployitemchild.SelectColumn(sqldeployitemchild.IsFolder);
                        sqldeployitemchild.SelectColumn(sqldeployitemchild.ParentId);
                        sqldeployitemchild.SelectColumn(sqldeployitemchild.Name);
                        sqldeployitemchild.SelectColumn(sqldeployitemchild.DeployContentId);

                        sqldeployitemchild.AltWhere(sqldeployitemchild.ParentId, "=", sqldeployitem.DeployItemId.Data);
                        sqldeployitemchild.SetOrder(sqldeployitemchild.DeployItemId);
                        sqldeployitemchild.SqlLoad(sqlconn);

                        DirectoryInfo diNew = new DirectoryInfo(Path.Combine(diTarget.FullName, sqldeployitem.Name.Text));

                        // Repair mode carries down to every level, while the skip list is turned
                        // off below the top.
                        CopyAllFromLicense(sqlconn, sqldeployitemchild, diNew, false, flgRepairMode);
                    }
                }
            }
            finally
            {
                NestingDepth--;
            }
        }
    }
}
