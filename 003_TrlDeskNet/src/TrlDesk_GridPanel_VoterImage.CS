using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;


namespace TrlDeskNet
{
		public class TrlDesk_GridPanel_VoterImage : TrlDesk_GridPanel
		{
			public new TrlCore.TrlCore_SqlTable_VoterImage sqlvoterimage;
			public new TrlCore.TrlCore_SqlTable_Voter sqlvoter;


			public ExtCore.ExtCore_Delegate_OpenExisting_Integer SetDefaultImage;

			public ExtDeskNet.ExtDesk_Layout Layout;

			public ExtDeskNet.ExtDesk_PictureBox PictureboxImage;
			public ExtDeskNet.ExtDesk_RichTextBox RichTextBoxDescription;

			public ExtDeskNet.ExtDesk_TextBox TextboxFileName;
            public ExtDeskNet.ExtDesk_TextBox TextboxImageType;
            public ExtDeskNet.ExtDesk_TextBox TextboxSource;
            public ExtDeskNet.ExtDesk_TextBox TextboxTitle;
			public ExtDeskNet.ExtDesk_TextBox TextboxURL;

			public ExtDeskNet.ExtDesk_ToolStripButton ButtonDefault;
			public ExtDeskNet.ExtDesk_ToolStripButton ButtonGetFile;
			public ExtDeskNet.ExtDesk_ToolStripButton ButtonPaste;
			public ExtDeskNet.ExtDesk_ToolStripButton ButtonSaveFile;

			public TrlDesk_GridPanel_VoterImage(TrlCore.TrlCore_Context context)
				: base(context)
			{
				DeleteMessage		= "Image will be deleted.";
				DualUseForNewButton = true;

				ShowButtonPrint = false;
				ShowButtonExport = false;
			}


			public void ActionActivity(object sender, EventArgs evArgs)
			{
				TrlDesk_Compact_Activity.Launch(context, this, sender);
			}


			public override void ActionImport_Detail(string strLine)
			{
			}


			public override int ActionNew_Edit()
			{
				int intReturn = 0;

				return intReturn;
			}


			public override void ActionNew_Panel()
			{
				ButtonGetFile.Enabled = true;
				ButtonPaste.Enabled = true;
            }


			public override void ActionNew_SqlTable()
			{
			}


			public void ActionOpenExisting_Subject(int intId)
			{
			}


			public override void Delete_Before()
			{
				if (sqlvoter.VoterImageKey.Data == sqlvoterimage.VoterImageKey.Data)
				{
					if (SetDefaultImage != null)
						SetDefaultImage(0);
				}
			}


			public override void DisableUpdateOperations_User()
			{
				ButtonDefault.Enabled = false;

				ButtonGetFile.Enabled = false;
				ButtonPaste.Enabled = false;
			}


			public override void EnableUpdateOperations_User()
			{
				if (sqlvoterimage.ViewRowCount != 0)
				{
					ButtonDefault.Enabled = true;

					ButtonGetFile.Enabled = true;
					ButtonPaste.Enabled = true;
				}
			}


			public override void GetPanelData()
			{
                Layout.BindUpdate();
            }


			public void OnClickDefault(object sender, EventArgs evArgs)
			{
				if (sqlvoterimage.VoterImageKey.Data < 1)
				{
					MessageBox.Show("Press 'Save' first, then select 'Default'.");
					return;
				}

				if (SetDefaultImage != null)
					SetDefaultImage(sqlvoterimage.VoterImageKey.Data);
			}


			public override void OnClickDelete(object sender, EventArgs evArgs)
			{
				try
				{
					ActionDelete();
				}

				catch (Exception e)
				{
					if (context.@global.ShutdownRequested_UnableToReconnect)
						throw;

					ExtCore.ExtCore_Util.ProcessException_Core(context, e);
				}
			}


			public void OnClickExportImage(object sender, EventArgs evArgs)
			{
				if (sqlvoterimage.VoterImageKey.Data == 0)
				{
					ExtDesk_Util.DisplayError("Image not present -- nothing to save");
					return;
				}

				var strTitle  = sqlvoterimage.Title.Text;
				var strImageType = sqlvoterimage.ImageType.Text;

				PictureboxImage.SaveImageToFile(strTitle, strImageType);
			}

			public void OnClickGetClipboard(object sender, EventArgs evArgs)
			{
				if (sqlvoterimage.VoterImageKey.Data > 0)
				{
					var verification = ExtDesk_MessageBox.VerifyIntent(this, "Existing image will be replaced.  OK to continue?");

					if (verification == DialogResult.Cancel)
						return;
				}

				var booSuccess = PictureboxImage.GetImageFromClipboard();

				if (!booSuccess)
					return;

				PictureboxImage.Modified = true;

				TextboxFileName.Text = "<Clipboard>";
				TextboxFileName.Modified = true;
				TextboxTitle.Modified = true;
			}

			public void OnClickGetFile(object sender, EventArgs evArgs)
			{
				if (sqlvoterimage.VoterImageKey.Data > 0)
				{
					var verification = ExtDesk_MessageBox.VerifyIntent(this, "Existing image will be replaced.  OK to continue?");

					if (verification == DialogResult.Cancel)
						return;
				}

				var strFileName = PictureboxImage.GetImageFromFile();

				if (strFileName == null)
					return;

				PictureboxImage.Modified = true;

				TextboxFileName.Text = strFileName;
				TextboxFileName.Modified = true;

				var strExtension = Path.GetExtension(strFileName);

				if (strExtension.Length >= 2)
				{
					TextboxImageType.Text = strExtension.Substring(1);
					TextboxImageType.Modified = true;					
				}

				TextboxTitle.Text = Path.GetFileName(strFileName);
				TextboxTitle.Modified = true;
			}


			public void OnEnterText(object sender, EventArgs evArgs)
			{
			}


			public void OnLeaveText(object sender, EventArgs evArgs)
			{
			}


			public void OnTextChanged(object sender, EventArgs evArgs)
			{
				if (Layout.Initializing)
					return;
			}


			public void Prepare()
			{
				if (sqlvoterimage != null) throw new ExtCore.ExtCore_Exception("redundant Prepare Table request");

				sqlvoterimage = new TrlCore.TrlCore_SqlTable_VoterImage(context);
				sqltable = sqlvoterimage;

				sqlvoterimage.SelectColumn(sqlvoterimage.VoterImageKey);
				sqlvoterimage.SelectColumn(sqlvoterimage.VoterId);
				sqlvoterimage.SelectColumn(sqlvoterimage.Title);
				sqlvoterimage.SelectColumn(sqlvoterimage.Description);
				sqlvoterimage.SelectColumn(sqlvoterimage.FileName);
				sqlvoterimage.SelectColumn(sqlvoterimage.ImageType);
				sqlvoterimage.SelectColumn(sqlvoterimage.URL);
				sqlvoterimage.SelectColumn(sqlvoterimage.Source);
				sqlvoterimage.SelectColumn(sqlvoterimage.Image);
				sqlvoterimage.SelectColumn(sqlvoterimage.ImageSize);

				sqlvoterimage.CreateDataTable();
            }


            public override void PrepareGrid()
			{
				Datagridunit.CaptionText = "Images (" + sqlvoterimage.dtable.ActiveRowCount + ")";
				Datagridunit.ReadOnly = true;

				Datagridunit.CreateTextBoxColumn(sqlvoterimage.VoterImageKey, "Key", 50);
				Datagridunit.CreateTextBoxColumn(sqlvoterimage.Title, "Title", 250);
				Datagridunit.CreateTextBoxColumn(sqlvoterimage.ImageSize, "Size", 60);

				PanelEdit.Height += 40;
				PanelEdit.Width += 160;
			}


			public override void PreparePanel()
			{
				PanelEdit.Width = 400 + 5;

				Layout = Layout_Ext_GridPanel;
				Layout.EventHandler_Activity = ActionActivity;

				Layout.x += 8;
				Layout.y += 10;

				Layout.OpenSection();

				Layout.OpenColumn();

				var GroupLeft = Layout.OpenGroup();

				Layout.intLabelWidth -= 20;

				TextboxTitle = Layout.CreateTextBox("Title", 260, sqlvoterimage.Title, true);
				Layout.CreateLabel("Description");
				RichTextBoxDescription = Layout.CreateRichTextBox(260, 60, sqlvoterimage.Description);
				Layout.NewLine();
                TextboxImageType = Layout.CreateTextBox("Image Type", 260, sqlvoterimage.ImageType, true);
                TextboxImageType.ReadOnly = true;
                TextboxSource = Layout.CreateTextBox("Source", 260, sqlvoterimage.Source, true);
                TextboxFileName = Layout.CreateTextBox("File Name", 260, sqlvoterimage.FileName, true);
                TextboxURL = Layout.CreateTextBox("URL", 260, sqlvoterimage.URL, true);

                Layout.intLabelWidth += 20;

				Layout.CloseGroup();


                var GroupRight = Layout.OpenGroup();

                PictureboxImage = Layout.CreatePictureBox(350, 350, sqlvoterimage.Image);
                PictureboxImage.SizeMode = PictureBoxSizeMode.Zoom;

                Layout.CloseGroup();

                Layout.SyncWidths(GroupLeft, GroupRight);

                Layout.CloseColumn();
				Layout.CloseSection();

				ctlToolStrip.AddSeparator();
				ButtonDefault      = CreateToolButton("Default",   "Make this the default picture", null,				     OnClickDefault);
				Inty += 10;

				ctlToolStrip.AddSeparator();
				ButtonGetFile      = CreateToolButton("Get File...",	 "Get File...", 			  null,                  OnClickGetFile);
				ButtonPaste        = CreateToolButton("Paste",       "Paste", 					  null,                  OnClickGetClipboard);


                ctlToolStrip.AddSeparator();
                ButtonSaveFile     = CreateToolButton("Export...",	  "Save image to file...", 	  ExtDesk_Icon.export16, OnClickExportImage);

                if (sqlvoterimage.dtable.Rows.Count == 0)
				{
					ButtonDefault.Enabled      = false;

					ButtonGetFile.Enabled      = false;
					ButtonPaste.Enabled        = false;
                }

                if (!context.@global.AllowUpdate_Voter)
                    DisableUpdateOperations();
            }


            public override void PrepareTable()
			{
				sqlvoterimage = (TrlCore.TrlCore_SqlTable_VoterImage)sqltable;
			}


			public override int Validate()
			{
				if (sqlvoterimage.dtable.ActiveRowCount == 0)
					return 0;

				if (TextboxTitle.Modified == true)
				{
				}

				return 0;
			}


			public void Validate_Image(object sender, System.ComponentModel.CancelEventArgs canceleventargs)
			{
			}
		}
}
