using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
{
	public partial class TrlCore_SqlTable_Committee : TrlCore_SqlTable
	{
		/// <summary>
		/// [LicenseDatabaseOnly] on the property is paired with isLicenseDatabaseOnly: true in the
		/// factory call. Keep the two in step when adding or moving a column.
		/// </summary>
		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosCompleted_NonProfitManager_SA
		{
			get
			{
				// Each descriptor is built on the first read and cached in its backing field.
				// Later reads return the same object, so flags set below are applied once, at
				// creation.
				if (_DemosCompleted_NonProfitManager_SA == null)
				{
					// The ID constant, the CL constant and the column string must all name the
					// same column. Each property pairs its own three, so copy-editing a neighbour
					// is where they drift apart.
					_DemosCompleted_NonProfitManager_SA = base.CreateDescInteger(_ID_DemosCompleted_NonProfitManager_SA, _CL_DemosCompleted_NonProfitManager_SA
						, "DemosCompleted_NonProfitManager_SA"
						, GetDer_DemosCompleted_NonProfitManager_SA
						, isLicenseDatabaseOnly: true
						);
					// The flag is set inside the null check, before the first return. Moving it
					// outside would reapply it on every read.
					_DemosCompleted_NonProfitManager_SA.IsSummable = true;
				}
				return _DemosCompleted_NonProfitManager_SA;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosCompleted_PacManager
		{
			get
			{
				if (_DemosCompleted_PacManager == null)
				{
					_DemosCompleted_PacManager = base.CreateDescInteger(_ID_DemosCompleted_PacManager, _CL_DemosCompleted_PacManager
						, "DemosCompleted_PacManager"
						, GetDer_DemosCompleted_PacManager
						, isLicenseDatabaseOnly: true
						);
					_DemosCompleted_PacManager.IsSummable = true;
				}
				return _DemosCompleted_PacManager;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosConverted
		{
			get
			{
				if (_DemosConverted == null)
				{
					_DemosConverted = base.CreateDescInteger(_ID_DemosConverted, _CL_DemosConverted
						, "DemosConverted"
						, GetDer_DemosConverted
						, isLicenseDatabaseOnly: true
						);
					_DemosConverted.IsSummable = true;
				}
				return _DemosConverted;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosConverted_CampaignManager
		{
			get
			{
				if (_DemosConverted_CampaignManager == null)
				{
					_DemosConverted_CampaignManager = base.CreateDescInteger(_ID_DemosConverted_CampaignManager, _CL_DemosConverted_CampaignManager
						, "DemosConverted_CampaignManager"
						, GetDer_DemosConverted_CampaignManager
						, isLicenseDatabaseOnly: true
						);
					_DemosConverted_CampaignManager.IsSummable = true;
				}
				return _DemosConverted_CampaignManager;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosConverted_NonProfitManager
		{
			get
			{
				if (_DemosConverted_NonProfitManager == null)
				{
					_DemosConverted_NonProfitManager = base.CreateDescInteger(_ID_DemosConverted_NonProfitManager, _CL_DemosConverted_NonProfitManager
						, "DemosConverted_NonProfitManager"
						, GetDer_DemosConverted_NonProfitManager
						, isLicenseDatabaseOnly: true
						);
					_DemosConverted_NonProfitManager.IsSummable = true;
				}
				return _DemosConverted_NonProfitManager;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosConverted_NonProfitManager_Cpt
		{
			get
			{
				if (_DemosConverted_NonProfitManager_Cpt == null)
				{
					// The column name string keeps the short "_Cpt" suffix while the derivation
					// method uses the long name. The string is passed to the factory as written,
					// so rename the method freely but leave the string unchanged.
					_DemosConverted_NonProfitManager_Cpt = base.CreateDescInteger(_ID_DemosConverted_NonProfitManager_Cpt, _CL_DemosConverted_NonProfitManager_Cpt
						, "DemosConverted_NonProfitManager_Cpt"
						, GetDer_DemosConverted_NonProfitManager_Capterra
						, isLicenseDatabaseOnly: true
						);
					_DemosConverted_NonProfitManager_Cpt.IsSummable = true;
				}
				return _DemosConverted_NonProfitManager_Cpt;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosConverted_NonProfitManager_Oth
		{
			get
			{
				if (_DemosConverted_NonProfitManager_Oth == null)
				{
					// Same pattern as above. The column string and field use "_Oth" while the
					// derivation method spells the word out.
					_DemosConverted_NonProfitManager_Oth = base.CreateDescInteger(_ID_DemosConverted_NonProfitManager_Oth, _CL_DemosConverted_NonProfitManager_Oth
						, "DemosConverted_NonProfitManager_Oth"
						, GetDer_DemosConverted_NonProfitManager_Other
						, isLicenseDatabaseOnly: true
						);
					_DemosConverted_NonProfitManager_Oth.IsSummable = true;
				}
				return _DemosConverted_NonProfitManager_Oth;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosConverted_NonProfitManager_SA
		{
			get
			{
				if (_DemosConverted_NonProfitManager_SA == null)
				{
					_DemosConverted_NonProfitManager_SA = base.CreateDescInteger(_ID_DemosConverted_NonProfitManager_SA, _CL_DemosConverted_NonProfitManager_SA
						, "DemosConverted_NonProfitManager_SA"
						, GetDer_DemosConverted_NonProfitManager_SA
						, isLicenseDatabaseOnly: true
						);
					_DemosConverted_NonProfitManager_SA.IsSummable = true;
				}
				return _DemosConverted_NonProfitManager_SA;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosConverted_PacManager
		{
			get
			{
				if (_DemosConverted_PacManager == null)
				{
					_DemosConverted_PacManager = base.CreateDescInteger(_ID_DemosConverted_PacManager, _CL_DemosConverted_PacManager
						, "DemosConverted_PacManager"
						, GetDer_DemosConverted_PacManager
						, isLicenseDatabaseOnly: true
						);
					_DemosConverted_PacManager.IsSummable = true;
				}
				return _DemosConverted_PacManager;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosUndecided
		{
			get
			{
				if (_DemosUndecided == null)
				{
					_DemosUndecided = base.CreateDescInteger(_ID_DemosUndecided, _CL_DemosUndecided
						, "DemosUndecided"
						, GetDer_DemosUndecided
						, isLicenseDatabaseOnly: true
						);
					_DemosUndecided.IsSummable = true;
				}
				return _DemosUndecided;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosUndecided_CampaignManager
		{
			get
			{
				if (_DemosUndecided_CampaignManager == null)
				{
					_DemosUndecided_CampaignManager = base.CreateDescInteger(_ID_DemosUndecided_CampaignManager, _CL_DemosUndecided_CampaignManager
						, "DemosUndecided_CampaignManager"
						, GetDer_DemosUndecided_CampaignManager
						, isLicenseDatabaseOnly: true
						);
					_DemosUndecided_CampaignManager.IsSummable = true;
				}
				return _DemosUndecided_CampaignManager;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosUndecided_NonProfitManager
		{
			get
			{
				if (_DemosUndecided_NonProfitManager == null)
				{
					_DemosUndecided_NonProfitManager = base.CreateDescInteger(_ID_DemosUndecided_NonProfitManager, _CL_DemosUndecided_NonProfitManager
						, "DemosUndecided_NonProfitManager"
						, GetDer_DemosUndecided_NonProfitManager
						, isLicenseDatabaseOnly: true
						);
					_DemosUndecided_NonProfitManager.IsSummable = true;
				}
				return _DemosUndecided_NonProfitManager;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosUndecided_NonProfitManager_Cpt
		{
			get
			{
				if (_DemosUndecided_NonProfitManager_Cpt == null)
				{
					// The "_Cpt" string is kept short here too, while the derivation method uses
					// the long form.
					_DemosUndecided_NonProfitManager_Cpt = base.CreateDescInteger(_ID_DemosUndecided_NonProfitManager_Cpt, _CL_DemosUndecided_NonProfitManager_Cpt
						, "DemosUndecided_NonProfitManager_Cpt"
						, GetDer_DemosUndecided_NonProfitManager_Capterra
						, isLicenseDatabaseOnly: true
						);
					_DemosUndecided_NonProfitManager_Cpt.IsSummable = true;
				}
				return _DemosUndecided_NonProfitManager_Cpt;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosUndecided_NonProfitManager_Oth
		{
			get
			{
				if (_DemosUndecided_NonProfitManager_Oth == null)
				{
					// The "_Oth" string is kept short here too, while the derivation method uses
					// the long form.
					_DemosUndecided_NonProfitManager_Oth = base.CreateDescInteger(_ID_DemosUndecided_NonProfitManager_Oth, _CL_DemosUndecided_NonProfitManager_Oth
						, "DemosUndecided_NonProfitManager_Oth"
						, GetDer_DemosUndecided_NonProfitManager_Other
						, isLicenseDatabaseOnly: true
						);
					_DemosUndecided_NonProfitManager_Oth.IsSummable = true;
				}
				return _DemosUndecided_NonProfitManager_Oth;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosUndecided_NonProfitManager_SA
		{
			get
			{
				if (_DemosUndecided_NonProfitManager_SA == null)
				{
					_DemosUndecided_NonProfitManager_SA = base.CreateDescInteger(_ID_DemosUndecided_NonProfitManager_SA, _CL_DemosUndecided_NonProfitManager_SA
						, "DemosUndecided_NonProfitManager_SA"
						, GetDer_DemosUndecided_NonProfitManager_SA
						, isLicenseDatabaseOnly: true
						);
					_DemosUndecided_NonProfitManager_SA.IsSummable = true;
				}
				return _DemosUndecided_NonProfitManager_SA;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger DemosUndecided_PACManager
		{
			get
			{
				if (_DemosUndecided_PACManager == null)
				{
					_DemosUndecided_PACManager = base.CreateDescInteger(_ID_DemosUndecided_PACManager, _CL_DemosUndecided_PACManager
						, "DemosUndecided_PACManager"
						, GetDer_DemosUndecided_PACManager
						, isLicenseDatabaseOnly: true
						);
					_DemosUndecided_PACManager.IsSummable = true;
				}
				return _DemosUndecided_PACManager;
			}
		}

		/// <summary>
		/// Columns without [LicenseDatabaseOnly] also omit the factory argument, leaving the
		/// factory default in place.
		/// </summary>
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger FavorablesIdentified
		{
			get
			{
				if (_FavorablesIdentified == null)
				{
					_FavorablesIdentified = base.CreateDescInteger(_ID_FavorablesIdentified, _CL_FavorablesIdentified
						, "FavorablesIdentified"
						, GetDer_FavorablesIdentified
						);
					// Identified favorables are counted per period, so totals across rows are
					// meaningful.
					_FavorablesIdentified.IsSummable = true;
				}
				return _FavorablesIdentified;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger LawnSignsInstalled
		{
			get
			{
				if (_LawnSignsInstalled == null)
				{
					_LawnSignsInstalled = base.CreateDescInteger(_ID_LawnSignsInstalled, _CL_LawnSignsInstalled
						, "LawnSignsInstalled"
						, GetDer_LawnSignsInstalled
						);
					// Installed signs are added up across rows.
					_LawnSignsInstalled.IsSummable = true;
				}
				return _LawnSignsInstalled;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger LicenseeCount
		{
			get
			{
				if (_LicenseeCount == null)
				{
					_LicenseeCount = base.CreateDescInteger(_ID_LicenseeCount, _CL_LicenseeCount
						, "LicenseeCount"
						, GetDer_LicenseeCount
						, isLicenseDatabaseOnly: true
						);
					// Licensee counts are marked as a point in time instead of summable. Adding
					// one period's count to another would count the same licensee more than once.
					// The NewLicenseeCount columns below are the summable counterpart.
					_LicenseeCount.SnapshotInTime = true;
				}
				return _LicenseeCount;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger LicenseeCount_CampaignManager
		{
			get
			{
				if (_LicenseeCount_CampaignManager == null)
				{
					_LicenseeCount_CampaignManager = base.CreateDescInteger(_ID_LicenseeCount_CampaignManager, _CL_LicenseeCount_CampaignManager
						, "LicenseeCount_CampaignManager"
						, GetDer_LicenseeCount_CampaignManager
						, isLicenseDatabaseOnly: true
						);
					_LicenseeCount_CampaignManager.SnapshotInTime = true;
				}
				return _LicenseeCount_CampaignManager;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger LicenseeCount_NonProfitManager
		{
			get
			{
				if (_LicenseeCount_NonProfitManager == null)
				{
					_LicenseeCount_NonProfitManager = base.CreateDescInteger(_ID_LicenseeCount_NonProfitManager, _CL_LicenseeCount_NonProfitManager
						, "LicenseeCount_NonProfitManager"
						, GetDer_LicenseeCount_NonProfitManager
						, isLicenseDatabaseOnly: true
						);
					_LicenseeCount_NonProfitManager.SnapshotInTime = true;
				}
				return _LicenseeCount_NonProfitManager;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger LicenseeCount_PacManager
		{
			get
			{
				if (_LicenseeCount_PacManager == null)
				{
					_LicenseeCount_PacManager = base.CreateDescInteger(_ID_LicenseeCount_PacManager, _CL_LicenseeCount_PacManager
						, "LicenseeCount_PacManager"
						, GetDer_LicenseeCount_PacManager
						, isLicenseDatabaseOnly: true
						);
					_LicenseeCount_PacManager.SnapshotInTime = true;
				}
				return _LicenseeCount_PacManager;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger NewContributorCount
		{
			get
			{
				if (_NewContributorCount == null)
				{
					_NewContributorCount = base.CreateDescInteger(_ID_NewContributorCount, _CL_NewContributorCount
						, "NewContributorCount"
						, GetDer_NewContributorCount
						);
					// This is the only column here that needs contribution security and accepts a
					// user filter. Both flags are set before the descriptor is first returned, so
					// no caller sees it without them.
					_NewContributorCount.SecurityRequired_Contribution = true;
					_NewContributorCount.SupportsUserFilter = true;
					_NewContributorCount.IsSummable = true;
				}
				return _NewContributorCount;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger NewLicenseeCount
		{
			get
			{
				if (_NewLicenseeCount == null)
				{
					_NewLicenseeCount = base.CreateDescInteger(_ID_NewLicenseeCount, _CL_NewLicenseeCount
						, "NewLicenseeCount"
						, GetDer_NewLicenseeCount
						, isLicenseDatabaseOnly: true
						);
					// New licensees are counted per period and can be totalled. LicenseeCount, by
					// contrast, is a snapshot.
					_NewLicenseeCount.IsSummable = true;
				}
				return _NewLicenseeCount;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger NewLicenseeCount_CampaignManager
		{
			get
			{
				if (_NewLicenseeCount_CampaignManager == null)
				{
					_NewLicenseeCount_CampaignManager = base.CreateDescInteger(_ID_NewLicenseeCount_CampaignManager, _CL_NewLicenseeCount_CampaignManager
						, "NewLicenseeCount_CampaignManager"
						, GetDer_NewLicenseeCount_CampaignManager
						, isLicenseDatabaseOnly: true
						);
					_NewLicenseeCount_CampaignManager.IsSummable = true;
				}
				return _NewLicenseeCount_CampaignManager;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger NewLicenseeCount_NonProfitManager
		{
			get
			{
				if (_NewLicenseeCount_NonProfitManager == null)
				{
					_NewLicenseeCount_NonProfitManager = base.CreateDescInteger(_ID_NewLicenseeCount_NonProfitManager, _CL_NewLicenseeCount_NonProfitManager
						, "NewLicenseeCount_NonProfitManager"
						, GetDer_NewLicenseeCount_NonProfitManager
						, isLicenseDatabaseOnly: true
						);
					_NewLicenseeCount_NonProfitManager.IsSummable = true;
				}
				return _NewLicenseeCount_NonProfitManager;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger NewLicenseeCount_PacManager
		{
			get
			{
				if (_NewLicenseeCount_PacManager == null)
				{
					_NewLicenseeCount_PacManager = base.CreateDescInteger(_ID_NewLicenseeCount_PacManager, _CL_NewLicenseeCount_PacManager
						, "NewLicenseeCount_PacManager"
						, GetDer_NewLicenseeCount_PacManager
						, isLicenseDatabaseOnly: true
						);
					_NewLicenseeCount_PacManager.IsSummable = true;
				}
				return _NewLicenseeCount_PacManager;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger NonRenewalCount
		{
			get
			{
				if (_NonRenewalCount == null)
				{
					_NonRenewalCount = base.CreateDescInteger(_ID_NonRenewalCount, _CL_NonRenewalCount
						, "NonRenewalCount"
						, GetDer_NonRenewalCount
						, isLicenseDatabaseOnly: true
						);
					// Non-renewals are events per period, so they sum the same way new licensees
					// do.
					_NonRenewalCount.IsSummable = true;
				}
				return _NonRenewalCount;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger NonRenewalCount_CampaignManager
		{
			get
			{
				if (_NonRenewalCount_CampaignManager == null)
				{
					_NonRenewalCount_CampaignManager = base.CreateDescInteger(_ID_NonRenewalCount_CampaignManager, _CL_NonRenewalCount_CampaignManager
						, "NonRenewalCount_CampaignManager"
						, GetDer_NonRenewalCount_CampaignManager
						, isLicenseDatabaseOnly: true
						);
					_NonRenewalCount_CampaignManager.IsSummable = true;
				}
				return _NonRenewalCount_CampaignManager;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger NonRenewalCount_NonProfitManager
		{
			get
			{
				if (_NonRenewalCount_NonProfitManager == null)
				{
					_NonRenewalCount_NonProfitManager = base.CreateDescInteger(_ID_NonRenewalCount_NonProfitManager, _CL_NonRenewalCount_NonProfitManager
						, "NonRenewalCount_NonProfitManager"
						, GetDer_NonRenewalCount_NonProfitManager
						, isLicenseDatabaseOnly: true
						);
					_NonRenewalCount_NonProfitManager.IsSummable = true;
				}
				return _NonRenewalCount_NonProfitManager;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger NonRenewalCount_PacManager
		{
			get
			{
				if (_NonRenewalCount_PacManager == null)
				{
					_NonRenewalCount_PacManager = base.CreateDescInteger(_ID_NonRenewalCount_PacManager, _CL_NonRenewalCount_PacManager
						, "NonRenewalCount_PacManager"
						, GetDer_NonRenewalCount_PacManager
						, isLicenseDatabaseOnly: true
						);
					_NonRenewalCount_PacManager.IsSummable = true;
				}
				return _NonRenewalCount_PacManager;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger PetitionsSigned
		{
			get
			{
				// PetitionsSigned is the only non-voter column here that sets neither IsSummable
				// nor SnapshotInTime. It relies on the factory defaults rather than an explicit
				// choice.
				if (_PetitionsSigned == null)
				{
					_PetitionsSigned = base.CreateDescInteger(_ID_PetitionsSigned, _CL_PetitionsSigned
						, "PetitionsSigned"
						, GetDer_PetitionsSigned
						);
				}
				return _PetitionsSigned;
			}
		}

		/// <summary>
		/// Purchased lead counts from each source are summable and limited to the licensing
		/// database.
		/// </summary>
		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger PurchasedLeads_Capterra
		{
			get
			{
				if (_PurchasedLeads_Capterra == null)
				{
					_PurchasedLeads_Capterra = base.CreateDescInteger(_ID_PurchasedLeads_Capterra, _CL_PurchasedLeads_Capterra
						, "PurchasedLeads_Capterra"
						, GetDer_PurchasedLeads_Capterra
						, isLicenseDatabaseOnly: true
						);
					_PurchasedLeads_Capterra.IsSummable = true;
				}
				return _PurchasedLeads_Capterra;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger PurchasedLeads_SoftwareAdvice
		{
			get
			{
				if (_PurchasedLeads_SoftwareAdvice == null)
				{
					_PurchasedLeads_SoftwareAdvice = base.CreateDescInteger(_ID_PurchasedLeads_SoftwareAdvice, _CL_PurchasedLeads_SoftwareAdvice
						, "PurchasedLeads_SoftwareAdvice"
						, GetDer_PurchasedLeads_SoftwareAdvice
						, isLicenseDatabaseOnly: true
						);
					_PurchasedLeads_SoftwareAdvice.IsSummable = true;
				}
				return _PurchasedLeads_SoftwareAdvice;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger SmsAvailable
		{
			get
			{
				if (_SmsAvailable == null)
				{
					_SmsAvailable = base.CreateDescInteger(_ID_SmsAvailable, _CL_SmsAvailable
						, "SmsAvailable"
						, GetDer_SmsAvailable
						);
					// Available SMS credit is marked summable here, not as a snapshot.
					_SmsAvailable.IsSummable = true;
				}
				return _SmsAvailable;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger SmsPurchased
		{
			get
			{
				if (_SmsPurchased == null)
				{
					_SmsPurchased = base.CreateDescInteger(_ID_SmsPurchased, _CL_SmsPurchased
						, "SmsPurchased"
						, GetDer_SmsPurchased
						);
					// Purchased SMS credit is summable like the available balance above.
					_SmsPurchased.IsSummable = true;
				}
				return _SmsPurchased;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger TargetContactCount
		{
			get
			{
				if (_TargetContactCount == null)
				{
					// This is the only derivation here named GetDerivation_ rather than GetDer_.
					// It is referenced by name, so rename the method and this argument together.
					_TargetContactCount = base.CreateDescInteger(_ID_TargetContactCount, _CL_TargetContactCount
						, "TargetContactCount"
						, GetDerivation_TargetContactCount
						);
					// Target contact counts are totalled across rows.
					_TargetContactCount.IsSummable = true;
				}
				return _TargetContactCount;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger VotersCreated
		{
			get
			{
				// The VotersCreated family sets neither IsSummable nor SnapshotInTime, so these
				// columns keep whatever defaults CreateDescInteger gives.
				if (_VotersCreated == null)
				{
					// This column passes isLicenseDatabaseOnly: true to the factory but carries
					// only [VirtualColumnDescriptor] on the property, so the attribute and the
					// factory argument disagree here. Change both together if the restriction is
					// meant to move.
					_VotersCreated = base.CreateDescInteger(_ID_VotersCreated, _CL_VotersCreated
						, "VotersCreated"
						, GetDer_VotersCreated
						, isLicenseDatabaseOnly: true
						);
				}
				return _VotersCreated;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger VotersCreated_Consultant
		{
			get
			{
				if (_VotersCreated_Consultant == null)
				{
					_VotersCreated_Consultant = base.CreateDescInteger(_ID_VotersCreated_Consultant, _CL_VotersCreated_Consultant
						, "VotersCreated_Consultant"
						, GetDer_VotersCreated_Consultant
						, isLicenseDatabaseOnly: true
						);
				}
				return _VotersCreated_Consultant;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger VotersCreated_PhoneCall
		{
			get
			{
				if (_VotersCreated_PhoneCall == null)
				{
					_VotersCreated_PhoneCall = base.CreateDescInteger(_ID_VotersCreated_PhoneCall, _CL_VotersCreated_PhoneCall
						, "VotersCreated_PhoneCall"
						, GetDer_VotersCreated_PhoneCall
						, isLicenseDatabaseOnly: true
						);
				}
				return _VotersCreated_PhoneCall;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger VotersCreated_WebReqDemo_Ad_Bing
		{
			get
			{
				if (_VotersCreated_WebReqDemo_Ad_Bing == null)
				{
					_VotersCreated_WebReqDemo_Ad_Bing = base.CreateDescInteger(_ID_VotersCreated_WebReqDemo_Ad_Bing, _CL_VotersCreated_WebReqDemo_Ad_Bing
						, "VotersCreated_WebReqDemo_Ad_Bing"
						, GetDer_VotersCreated_WebReqDemo_Ad_Bing
						, isLicenseDatabaseOnly: true
						);
				}
				return _VotersCreated_WebReqDemo_Ad_Bing;
			}
		}

		[LicenseDatabaseOnly]
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger VotersCreated_WebReqDemo_Ad_Capterr
		{
			get
			{
				if (_VotersCreated_WebReqDemo_Ad_Capterr == null)
				{
					// The field, ID and column string all use the truncated "Capterr", but the
					// derivation method uses the full word. Match the column string to the ID
					// constants, not to the method name.
					_VotersCreated_WebReqDemo_Ad_Capterr = base.CreateDescInteger(_ID_VotersCreated_WebReqDemo_Ad_Capterr, _CL_VotersCreated_WebReqDemo_Ad_Capterr
						, "VotersCreated_WebReqDemo_Ad_Capterr"
						, GetDer_VotersCreated_WebReqDemo_Ad_Capterra
						, isLicenseDatabaseOnly: true
						);
				}
				return _VotersCreated_WebReqDemo_Ad_Capterr;
			}
		}
	}
}
