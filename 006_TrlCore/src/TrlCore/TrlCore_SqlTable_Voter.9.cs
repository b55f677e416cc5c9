/*
 * Builds, on first use, the descriptors for the voter table's virtual columns: one date column and
 * many decimal contribution figures such as averages, extremes, first and last amounts, and
 * period, election and user-numbered totals. On its first read, each property creates its
 * descriptor through CreateDescDateTime or CreateDescDecimal. It passes an ID constant, a _CL_
 * constant, a column name and a derivation source, sets extra flags, and caches the result in a
 * backing field. Later reads return that same instance, so the setup runs once per table object.
 * The three Custom totals may take a display label from context.globalLabel.
 */
namespace TrlCore
{
	#region Namespaces

		#region Namespaces_TrlCore_SqlRecords

using ExtCore;

		#endregion Namespaces_TrlCore_SqlRecords

		#region Namespaces_TrlCore_SqlTables

using ExtCore;

		#endregion Namespaces_TrlCore_SqlTables

		#region Namespaces_TrlCore_SqlViews

using ExtCore;

		#endregion Namespaces_TrlCore_SqlViews

	#endregion Namespaces

	#region TrlCore_SqlTables

		#region TrlCore_SqlTables_Voter

// derived from: TrlCore_SqlTable
public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable
{
	// Virtual Columns

	// ID_PledgeLastPaymentDueDate
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDateTime PledgeLastPaymentDueDate
	{
		// The descriptor does not exist until something reads this property; until then the
		// backing field stays null.
		get 
		{
			// This null test is the only guard for one-time creation. If the field is ever null
			// again, the next read builds a new descriptor from the same arguments.
			if (this._PledgeLastPaymentDueDate == null)
			{
				// The date descriptor takes no numeric argument, unlike the decimal ones below,
				// which each pass 2. GetDerivation_PledgeLastPaymentDueDate is passed as a method
				// group with no parentheses, so it is handed over as a delegate and is not invoked
				// by this line.
				this._PledgeLastPaymentDueDate = this.CreateDescDateTime(TrlCore_SqlTable_Voter._ID_PledgeLastPaymentDueDate, TrlCore_SqlTable_Voter._CL_PledgeLastPaymentDueDate, "PledgeLastPaymentDueDate", GetDerivation_PledgeLastPaymentDueDate);
			}
			// Returns the cached instance, so repeated reads share one object, and a property
			// changed on it is seen by every caller using this table object.
			return this._PledgeLastPaymentDueDate;
		}
	}

	// ID_ContributionAverage
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionAverage
	{
		// Same lazy pattern as the date column, but for a decimal descriptor followed by a flag
		// set before the first return.
		get 
		{
			if (this._ContributionAverage == null)
			{
				// The name string matches the property name, and the derivation method is named
				// GetDerivation_ plus that name. The 2 is the same value passed by every decimal
				// column in this file.
				this._ContributionAverage = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionAverage, 
					TrlCore_SqlTable_Voter._CL_ContributionAverage, 
					"ContributionAverage", 
					2, 
					GetDerivation_ContributionAverage);
				// Runs inside the null check, so the flag is applied once, right after creation
				// and before the descriptor is first returned. Trace: first read finds the field
				// null, creates it, sets the flag and returns it; a second read skips straight to
				// the return.
				this._ContributionAverage.SecurityRequired_Contribution = true;
			}
			return this._ContributionAverage;
		}
	}

	// ID_ContributionAverageUser01
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionAverageUser01
	{
		get 
		{
			if (this._ContributionAverageUser01 == null)
			{
				// The trailing true, marked Hide Label, is passed by every UserNN column in this
				// file. The other columns call the shorter overload without it.
				this._ContributionAverageUser01 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionAverageUser01, 
					TrlCore_SqlTable_Voter._CL_ContributionAverageUser01, 
					"ContributionAverageUser01", 
					2, 
					GetDerivation_ContributionAverageUser01,
					true	// Hide Label
					);
				// Hiding the label does not change the flag: the UserNN columns get
				// SecurityRequired_Contribution just like their base column.
				this._ContributionAverageUser01.SecurityRequired_Contribution = true;
			}
			return this._ContributionAverageUser01;
		}
	}

	// ID_ContributionAverageUser02
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionAverageUser02
	{
		get 
		{
			if (this._ContributionAverageUser02 == null)
			{
				// Mirrors the User01 block. Copying it for another number means changing five
				// names together: the backing field, the _ID_ and _CL_ constants, the name string
				// and the derivation method. A mismatch would pair one column's ID with another's
				// derivation.
				this._ContributionAverageUser02 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionAverageUser02, 
					TrlCore_SqlTable_Voter._CL_ContributionAverageUser02, 
					"ContributionAverageUser02", 
					2, 
					GetDerivation_ContributionAverageUser02,
					true	// Hide Label
					);
				this._ContributionAverageUser02.SecurityRequired_Contribution = true;
			}
			return this._ContributionAverageUser02;
		}
	}

	// ID_ContributionFirstAmount
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionFirstAmount
	{
		get 
		{
			if (this._ContributionFirstAmount == null)
			{
				// First-amount descriptor, built with the shorter overload, so its label is not
				// hidden.
				this._ContributionFirstAmount = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionFirstAmount, 
					TrlCore_SqlTable_Voter._CL_ContributionFirstAmount, 
					"ContributionFirstAmount", 
					2, 
					GetDerivation_ContributionFirstAmount);
				this._ContributionFirstAmount.SecurityRequired_Contribution = true;
			}
			return this._ContributionFirstAmount;
		}
	}

	// ID_ContributionFirstAmountUser01
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionFirstAmountUser01
	{
		get 
		{
			if (this._ContributionFirstAmountUser01 == null)
			{
				// User01 variant of the first amount. It differs from the base block only in its
				// names and the hide-label argument.
				this._ContributionFirstAmountUser01 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionFirstAmountUser01, 
					TrlCore_SqlTable_Voter._CL_ContributionFirstAmountUser01, 
					"ContributionFirstAmountUser01", 
					2, 
					GetDerivation_ContributionFirstAmountUser01,
					true	// Hide Label
					);
				this._ContributionFirstAmountUser01.SecurityRequired_Contribution = true;
			}
			return this._ContributionFirstAmountUser01;
		}
	}

	// ID_ContributionFirstAmountUser02
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionFirstAmountUser02
	{
		get 
		{
			if (this._ContributionFirstAmountUser02 == null)
			{
				this._ContributionFirstAmountUser02 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionFirstAmountUser02, 
					TrlCore_SqlTable_Voter._CL_ContributionFirstAmountUser02, 
					"ContributionFirstAmountUser02", 
					2, 
					GetDerivation_ContributionFirstAmountUser02,
					true	// Hide Label
					);
				this._ContributionFirstAmountUser02.SecurityRequired_Contribution = true;
			}
			return this._ContributionFirstAmountUser02;
		}
	}

	// ID_ContributionLastAmount
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionLastAmount
	{
		get 
		{
			if (this._ContributionLastAmount == null)
			{
				// Last-amount descriptor. Like the other base columns, it takes its value from its
				// own derivation method.
				this._ContributionLastAmount = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionLastAmount, 
					TrlCore_SqlTable_Voter._CL_ContributionLastAmount, 
					"ContributionLastAmount", 
					2, 
					GetDerivation_ContributionLastAmount);
				this._ContributionLastAmount.SecurityRequired_Contribution = true;
			}
			return this._ContributionLastAmount;
		}
	}

	// ID_ContributionLastAmountForeign
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionLastAmountForeign
	{
		get 
		{
			if (this._ContributionLastAmountForeign == null)
			{
				// Foreign last amount. It is created like the others, but receives one extra flag
				// after the contribution flag.
				this._ContributionLastAmountForeign = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionLastAmountForeign, 
					TrlCore_SqlTable_Voter._CL_ContributionLastAmountForeign, 
					"ContributionLastAmountForeign", 
					2, 
					GetDerivation_ContributionLastAmountForeign);
				this._ContributionLastAmountForeign.SecurityRequired_Contribution = true;
				// IsSummable is set on this column only among those in this file. Every other
				// decimal column keeps whatever CreateDescDecimal gave it.
				this._ContributionLastAmountForeign.IsSummable = true;
			}
			return this._ContributionLastAmountForeign;
		}
	}

	// ID_ContributionLastAmountUser01
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionLastAmountUser01
	{
		get 
		{
			if (this._ContributionLastAmountUser01 == null)
			{
				// User01 last amount, with its label hidden and the contribution flag set, like
				// the other UserNN columns.
				this._ContributionLastAmountUser01 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionLastAmountUser01, 
					TrlCore_SqlTable_Voter._CL_ContributionLastAmountUser01, 
					"ContributionLastAmountUser01", 
					2, 
					GetDerivation_ContributionLastAmountUser01,
					true	// Hide Label
					);
				this._ContributionLastAmountUser01.SecurityRequired_Contribution = true;
			}
			return this._ContributionLastAmountUser01;
		}
	}

	// ID_ContributionLastAmountUser02
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionLastAmountUser02
	{
		get 
		{
			if (this._ContributionLastAmountUser02 == null)
			{
				this._ContributionLastAmountUser02 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionLastAmountUser02, 
					TrlCore_SqlTable_Voter._CL_ContributionLastAmountUser02, 
					"ContributionLastAmountUser02", 
					2, 
					GetDerivation_ContributionLastAmountUser02,
					true	// Hide Label
					);
				this._ContributionLastAmountUser02.SecurityRequired_Contribution = true;
			}
			return this._ContributionLastAmountUser02;
		}
	}

	// ID_ContributionMax
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionMax
	{
		get 
		{
			if (this._ContributionMax == null)
			{
				// Maximum descriptor. Its foreign and user variants follow directly and reuse the
				// same argument shape.
				this._ContributionMax = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionMax, 
					TrlCore_SqlTable_Voter._CL_ContributionMax, 
					"ContributionMax", 
					2, 
					GetDerivation_ContributionMax);
				this._ContributionMax.SecurityRequired_Contribution = true;
			}
			return this._ContributionMax;
		}
	}

	// ID_ContributionMaxForeign
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionMaxForeign
	{
		get 
		{
			if (this._ContributionMaxForeign == null)
			{
				// The foreign maximum gets the contribution flag but not IsSummable, unlike
				// ContributionLastAmountForeign above.
				this._ContributionMaxForeign = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionMaxForeign, 
					TrlCore_SqlTable_Voter._CL_ContributionMaxForeign, 
					"ContributionMaxForeign", 
					2, 
					GetDerivation_ContributionMaxForeign);
				this._ContributionMaxForeign.SecurityRequired_Contribution = true;
			}
			return this._ContributionMaxForeign;
		}
	}

	// ID_ContributionMaxUser01
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionMaxUser01
	{
		get 
		{
			if (this._ContributionMaxUser01 == null)
			{
				// User01 maximum, passing the hide-label argument after its derivation method.
				this._ContributionMaxUser01 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionMaxUser01, 
					TrlCore_SqlTable_Voter._CL_ContributionMaxUser01, 
					"ContributionMaxUser01", 
					2, 
					GetDerivation_ContributionMaxUser01,
					true	// Hide Label
					);
				this._ContributionMaxUser01.SecurityRequired_Contribution = true;
			}
			return this._ContributionMaxUser01;
		}
	}

	// ID_ContributionMaxUser02
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionMaxUser02
	{
		get 
		{
			if (this._ContributionMaxUser02 == null)
			{
				this._ContributionMaxUser02 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionMaxUser02, 
					TrlCore_SqlTable_Voter._CL_ContributionMaxUser02, 
					"ContributionMaxUser02", 
					2, 
					GetDerivation_ContributionMaxUser02,
					true	// Hide Label
					);
				this._ContributionMaxUser02.SecurityRequired_Contribution = true;
			}
			return this._ContributionMaxUser02;
		}
	}

	// ID_ContributionMin
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionMin
	{
		get 
		{
			if (this._ContributionMin == null)
			{
				// Minimum descriptor. It has user variants but, unlike the maximum, no foreign
				// variant in this file.
				this._ContributionMin = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionMin, 
					TrlCore_SqlTable_Voter._CL_ContributionMin, 
					"ContributionMin", 
					2, 
					GetDerivation_ContributionMin);
				this._ContributionMin.SecurityRequired_Contribution = true;
			}
			return this._ContributionMin;
		}
	}

	// ID_ContributionMinUser01
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionMinUser01
	{
		get 
		{
			if (this._ContributionMinUser01 == null)
			{
				// User01 minimum, created with the same five-name pattern and the hide-label
				// argument.
				this._ContributionMinUser01 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionMinUser01, 
					TrlCore_SqlTable_Voter._CL_ContributionMinUser01, 
					"ContributionMinUser01", 
					2, 
					GetDerivation_ContributionMinUser01,
					true	// Hide Label
					);
				this._ContributionMinUser01.SecurityRequired_Contribution = true;
			}
			return this._ContributionMinUser01;
		}
	}

	// ID_ContributionMinUser02
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionMinUser02
	{
		get 
		{
			if (this._ContributionMinUser02 == null)
			{
				this._ContributionMinUser02 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionMinUser02, 
					TrlCore_SqlTable_Voter._CL_ContributionMinUser02, 
					"ContributionMinUser02", 
					2, 
					GetDerivation_ContributionMinUser02,
					true	// Hide Label
					);
				this._ContributionMinUser02.SecurityRequired_Contribution = true;
			}
			return this._ContributionMinUser02;
		}
	}

	// ID_ContributionTaxDeductibleDateRange
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTaxDeductibleDateRange
	{
		get 
		{
			if (this._ContributionTaxDeductibleDateRange == null)
			{
				// The derivation passed here is GetDer_AmountTaxDeductibleDateRange, not a
				// GetDerivation_ method named after this column. Changing that method changes this
				// column's value source.
				this._ContributionTaxDeductibleDateRange = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTaxDeductibleDateRange, 
					TrlCore_SqlTable_Voter._CL_ContributionTaxDeductibleDateRange, 
					"ContributionTaxDeductibleDateRange", 
					2, 
					GetDer_AmountTaxDeductibleDateRange);
			}
			// No SecurityRequired_Contribution is set before this return. It is the only decimal
			// column in this file created without that flag.
			return this._ContributionTaxDeductibleDateRange;
		}
	}

	// ID_ContributionTotal
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotal
	{
		get 
		{
			if (this._ContributionTotal == null)
			{
				// The plain total. The many ContributionTotal variants that follow differ from it
				// only in names, derivation method and extra label handling.
				this._ContributionTotal = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotal, 
					TrlCore_SqlTable_Voter._CL_ContributionTotal, 
					"ContributionTotal", 
					2, 
					GetDerivation_ContributionTotal);
				this._ContributionTotal.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotal;
		}
	}

	// ID_ContributionTotalAdHoc1
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalAdHoc1
	{
		get 
		{
			if (this._ContributionTotalAdHoc1 == null)
			{
				// AdHoc1 total, built with the shorter overload and the contribution flag, like
				// ContributionTotal.
				this._ContributionTotalAdHoc1 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalAdHoc1, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalAdHoc1, 
					"ContributionTotalAdHoc1", 
					2, 
					GetDerivation_ContributionTotalAdHoc1);
				this._ContributionTotalAdHoc1.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalAdHoc1;
		}
	}

	// ID_ContributionTotalAppliedToPledges
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalAppliedToPledges
	{
		get 
		{
			if (this._ContributionTotalAppliedToPledges == null)
			{
				// Total applied to pledges. It takes its value from its own derivation method,
				// with no extra flags beyond the contribution one.
				this._ContributionTotalAppliedToPledges = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalAppliedToPledges, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalAppliedToPledges, 
					"ContributionTotalAppliedToPledges", 
					2, 
					GetDerivation_ContributionTotalAppliedToPledges);
				this._ContributionTotalAppliedToPledges.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalAppliedToPledges;
		}
	}

	// ID_ContributionTotalBeforePeriod
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalBeforePeriod
	{
		get 
		{
			if (this._ContributionTotalBeforePeriod == null)
			{
				// Total before the period. It is created like the other period-based totals
				// further down.
				this._ContributionTotalBeforePeriod = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalBeforePeriod, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalBeforePeriod, 
					"ContributionTotalBeforePeriod", 
					2, 
					GetDerivation_ContributionTotalBeforePeriod);
				this._ContributionTotalBeforePeriod.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalBeforePeriod;
		}
	}

	// ID_ContributionTotalCurrentElection
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalCurrentElection
	{
		get 
		{
			if (this._ContributionTotalCurrentElection == null)
			{
				// Current-election total. The next- and previous-election totals further down
				// repeat this exact shape.
				this._ContributionTotalCurrentElection = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalCurrentElection, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalCurrentElection, 
					"ContributionTotalCurrentElection", 
					2, 
					GetDerivation_ContributionTotalCurrentElection);
				this._ContributionTotalCurrentElection.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalCurrentElection;
		}
	}

	// ID_ContributionTotalCustom01
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalCustom01
	{
		get 
		{
			if (this._ContributionTotalCustom01 == null)
			{
				// Custom01 total. It is created with its plain name first; the display label may
				// be replaced just below.
				this._ContributionTotalCustom01 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalCustom01, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalCustom01, 
					"ContributionTotalCustom01", 
					2, 
					GetDerivation_ContributionTotalCustom01);
				// The label override runs only when context.globalLabel is present; otherwise the
				// descriptor keeps whatever label CreateDescDecimal set. For example, a
				// Voter_DerivationCustom01.Label of "Dues" gives the DisplayLabel
				// "ContributionTotalDues". The label is read once, at creation, so a later change
				// to globalLabel does not reach an already cached descriptor.
				if (this.context.globalLabel != null)
				{
					// Uses different logic for displayable name
					this._ContributionTotalCustom01.DisplayLabel = "ContributionTotal" + this.context.globalLabel.Voter_DerivationCustom01.Label;
				}
				// Set whether or not the label was overridden, so the Custom columns carry the
				// same flag as the other totals.
				this._ContributionTotalCustom01.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalCustom01;
		}
	}

	// ID_ContributionTotalCustom02
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalCustom02
	{
		get 
		{
			if (this._ContributionTotalCustom02 == null)
			{
				// Custom02 total, following the same create-then-relabel sequence as Custom01.
				this._ContributionTotalCustom02 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalCustom02, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalCustom02, 
					"ContributionTotalCustom02", 
					2, 
					GetDerivation_ContributionTotalCustom02);
				// The label source must match the column's number. Custom02 reads
				// Voter_DerivationCustom02, just as Custom01 reads Custom01 and Custom03 reads
				// Custom03.
				if (this.context.globalLabel != null)
				{
					// Uses different logic for displayable name
					this._ContributionTotalCustom02.DisplayLabel = "ContributionTotal" + this.context.globalLabel.Voter_DerivationCustom02.Label;
				}
				this._ContributionTotalCustom02.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalCustom02;
		}
	}

	// ID_ContributionTotalCustom03
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalCustom03
	{
		get 
		{
			if (this._ContributionTotalCustom03 == null)
			{
				// Custom03 total, the last of the relabelled columns.
				this._ContributionTotalCustom03 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalCustom03, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalCustom03, 
					"ContributionTotalCustom03", 
					2, 
					GetDerivation_ContributionTotalCustom03);
				// The label is built by prefixing the fixed text "ContributionTotal" to the
				// configured label, with no separator between them.
				if (this.context.globalLabel != null)
				{
					// Uses different logic for displayable name
					this._ContributionTotalCustom03.DisplayLabel = "ContributionTotal" + this.context.globalLabel.Voter_DerivationCustom03.Label;
				}
				this._ContributionTotalCustom03.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalCustom03;
		}
	}

	// ID_ContributionTotalDateRange
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalDateRange
	{
		get 
		{
			if (this._ContributionTotalDateRange == null)
			{
				// Date-range total, using GetDerivation_ContributionTotalDateRange rather than the
				// GetDer_ method used by the tax-deductible range.
				this._ContributionTotalDateRange = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalDateRange, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalDateRange, 
					"ContributionTotalDateRange", 
					2, 
					GetDerivation_ContributionTotalDateRange);
				// The flag is assigned on this line and again on the next. Both assignments happen
				// only on the first read.
				this._ContributionTotalDateRange.SecurityRequired_Contribution = true;
				this._ContributionTotalDateRange.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalDateRange;
		}
	}

	// ID_ContributionTotalForeign
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalForeign
	{
		get 
		{
			if (this._ContributionTotalForeign == null)
			{
				// Foreign total. Unlike the foreign last amount, it does not get IsSummable.
				this._ContributionTotalForeign = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalForeign, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalForeign, 
					"ContributionTotalForeign", 
					2, 
					GetDerivation_ContributionTotalForeign);
				this._ContributionTotalForeign.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalForeign;
		}
	}

	// ID_ContributionTotalForEvent
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalForEvent
	{
		get 
		{
			if (this._ContributionTotalForEvent == null)
			{
				// Uses the four-argument overload with no derivation method, so the descriptor has
				// no derivation until the next line supplies one.
				this._ContributionTotalForEvent = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalForEvent, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalForEvent, 
					"ContributionTotalForEvent", 
					2);
				// Derivation is given the literal text "0.00" instead of a method, so this column
				// does not compute a value per record.
				this._ContributionTotalForEvent.Derivation = "0.00";
				// The contribution flag is still set, so this column is marked like the computed
				// totals even though its derivation is fixed text.
				this._ContributionTotalForEvent.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalForEvent;
		}
	}

	// ID_ContributionTotalNextElection
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalNextElection
	{
		get 
		{
			if (this._ContributionTotalNextElection == null)
			{
				// Next-election total, the counterpart of the current- and previous-election
				// columns.
				this._ContributionTotalNextElection = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalNextElection, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalNextElection, 
					"ContributionTotalNextElection", 
					2, 
					GetDerivation_ContributionTotalNextElection);
				this._ContributionTotalNextElection.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalNextElection;
		}
	}

	// ID_ContributionTotalPreviousElection
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalPreviousElection
	{
		get 
		{
			if (this._ContributionTotalPreviousElection == null)
			{
				// Previous-election total, created with the same arguments as the other election
				// totals apart from its names.
				this._ContributionTotalPreviousElection = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalPreviousElection, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalPreviousElection, 
					"ContributionTotalPreviousElection", 
					2, 
					GetDerivation_ContributionTotalPreviousElection);
				this._ContributionTotalPreviousElection.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalPreviousElection;
		}
	}

	// ID_ContributionTotalThisPeriod
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalThisPeriod
	{
		get 
		{
			if (this._ContributionTotalThisPeriod == null)
			{
				// This-period total. It sits alongside ContributionTotalBeforePeriod and
				// ContributionTotalThruPeriodEnd, each with its own derivation method.
				this._ContributionTotalThisPeriod = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalThisPeriod, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalThisPeriod, 
					"ContributionTotalThisPeriod", 
					2, 
					GetDerivation_ContributionTotalThisPeriod);
				this._ContributionTotalThisPeriod.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalThisPeriod;
		}
	}

	// ID_ContributionTotalThruPeriodEnd
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalThruPeriodEnd
	{
		get 
		{
			if (this._ContributionTotalThruPeriodEnd == null)
			{
				// Through-period-end total, the last of the period-based columns in this file.
				this._ContributionTotalThruPeriodEnd = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalThruPeriodEnd, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalThruPeriodEnd, 
					"ContributionTotalThruPeriodEnd", 
					2, 
					GetDerivation_ContributionTotalThruPeriodEnd);
				this._ContributionTotalThruPeriodEnd.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalThruPeriodEnd;
		}
	}

	// ID_ContributionTotalUser01
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalUser01
	{
		get 
		{
			if (this._ContributionTotalUser01 == null)
			{
				// First of eleven numbered user totals, User01 through User11. Each passes the
				// hide-label argument and sets the contribution flag.
				this._ContributionTotalUser01 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalUser01, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalUser01, 
					"ContributionTotalUser01", 
					2, 
					GetDerivation_ContributionTotalUser01,
					true	// Hide Label
					);
				this._ContributionTotalUser01.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalUser01;
		}
	}

	// ID_ContributionTotalUser02
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalUser02
	{
		get 
		{
			if (this._ContributionTotalUser02 == null)
			{
				// User02 total. Only its field, constants, name and derivation method differ from
				// User01.
				this._ContributionTotalUser02 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalUser02, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalUser02, 
					"ContributionTotalUser02", 
					2, 
					GetDerivation_ContributionTotalUser02,
					true	// Hide Label
					);
				this._ContributionTotalUser02.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalUser02;
		}
	}

	// ID_ContributionTotalUser03
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalUser03
	{
		get 
		{
			if (this._ContributionTotalUser03 == null)
			{
				// User03 total, unchanged from the pattern apart from its names.
				this._ContributionTotalUser03 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalUser03, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalUser03, 
					"ContributionTotalUser03", 
					2, 
					GetDerivation_ContributionTotalUser03,
					true	// Hide Label
					);
				this._ContributionTotalUser03.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalUser03;
		}
	}

	// ID_ContributionTotalUser04
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalUser04
	{
		get 
		{
			if (this._ContributionTotalUser04 == null)
			{
				// User04 total. Its derivation method GetDerivation_ContributionTotalUser04
				// supplies the value.
				this._ContributionTotalUser04 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalUser04, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalUser04, 
					"ContributionTotalUser04", 
					2, 
					GetDerivation_ContributionTotalUser04,
					true	// Hide Label
					);
				this._ContributionTotalUser04.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalUser04;
		}
	}

	// ID_ContributionTotalUser05
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalUser05
	{
		get 
		{
			if (this._ContributionTotalUser05 == null)
			{
				// User05 total. Adding a new numbered total means copying one of these blocks and
				// renaming all five identifiers together.
				this._ContributionTotalUser05 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalUser05, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalUser05, 
					"ContributionTotalUser05", 
					2, 
					GetDerivation_ContributionTotalUser05,
					true	// Hide Label
					);
				this._ContributionTotalUser05.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalUser05;
		}
	}

	// ID_ContributionTotalUser06
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalUser06
	{
		get 
		{
			if (this._ContributionTotalUser06 == null)
			{
				// User06 total, following the same create, flag and return sequence.
				this._ContributionTotalUser06 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalUser06, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalUser06, 
					"ContributionTotalUser06", 
					2, 
					GetDerivation_ContributionTotalUser06,
					true	// Hide Label
					);
				this._ContributionTotalUser06.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalUser06;
		}
	}

	// ID_ContributionTotalUser07
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalUser07
	{
		get 
		{
			if (this._ContributionTotalUser07 == null)
			{
				// User07 total, passing the hide-label argument like the other UserNN columns.
				this._ContributionTotalUser07 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalUser07, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalUser07, 
					"ContributionTotalUser07", 
					2, 
					GetDerivation_ContributionTotalUser07,
					true	// Hide Label
					);
				this._ContributionTotalUser07.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalUser07;
		}
	}

	// ID_ContributionTotalUser08
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalUser08
	{
		get 
		{
			if (this._ContributionTotalUser08 == null)
			{
				// User08 total, created once and then cached.
				this._ContributionTotalUser08 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalUser08, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalUser08, 
					"ContributionTotalUser08", 
					2, 
					GetDerivation_ContributionTotalUser08,
					true	// Hide Label
					);
				this._ContributionTotalUser08.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalUser08;
		}
	}

	// ID_ContributionTotalUser09
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalUser09
	{
		get 
		{
			if (this._ContributionTotalUser09 == null)
			{
				// User09 total, with its own ID and _CL_ constants from the class.
				this._ContributionTotalUser09 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalUser09, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalUser09, 
					"ContributionTotalUser09", 
					2, 
					GetDerivation_ContributionTotalUser09,
					true	// Hide Label
					);
				this._ContributionTotalUser09.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalUser09;
		}
	}

	// ID_ContributionTotalUser10
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalUser10
	{
		get 
		{
			if (this._ContributionTotalUser10 == null)
			{
				// User10 total. Its contribution flag is applied before the first return, as in
				// the other blocks.
				this._ContributionTotalUser10 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalUser10, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalUser10, 
					"ContributionTotalUser10", 
					2, 
					GetDerivation_ContributionTotalUser10,
					true	// Hide Label
					);
				this._ContributionTotalUser10.SecurityRequired_Contribution = true;
			}
			return this._ContributionTotalUser10;
		}
	}

	// ID_ContributionTotalUser11
	[VirtualColumnDescriptorAttribute]
	public ExtCore_DescDecimal ContributionTotalUser11
	{
		get 
		{
			if (this._ContributionTotalUser11 == null)
			{
				// User11 total, the last numbered user total and the last column in this file.
				this._ContributionTotalUser11 = this.CreateDescDecimal (
					TrlCore_SqlTable_Voter._ID_ContributionTotalUser11, 
					TrlCore_SqlTable_Voter._CL_ContributionTotalUser11, 
					"ContributionTotalUser11", 
					2, 
					GetDerivation_ContributionTotalUser11,
					true	// Hide Label
					);
				this._ContributionTotalUser11.SecurityRequired_Contribution = true;
			}
			// Returns the cached User11 descriptor, so every later read of this property yields
			// the object built on the first read.
			return this._ContributionTotalUser11;
		}
	}

}
		#endregion TrlCore_SqlTables_Voter

	#endregion TrlCore_SqlTables

	#region TrlCore_SqlRecords

	#endregion TrlCore_SqlRecords

	#region TrlCore_SqlViews

	#endregion TrlCore_SqlViews
}
