/*
 * Holds the selection state of one selling price type and keeps its margin and markup percentages
 * in step, with each setter deriving the other. Setting a margin, markup or base-price link marks
 * the row checked, unchecking clears all three, and a new VAT rate clears both percentages.
 * Setters raise change notifications through OnPropertyChanged.
 */
using System;

namespace PrilaDex.Handel.BusinessLayer.Entities.Pricing
{
    public class SellingPriceTypeChange : EntityBase
    {
        public Int32 Id { get; set; }
        public String Name { get; set; }
        public Boolean IsGross { get; set; }
        public Boolean IsActive { get; set; }
        public bool checkedVal;

        public Decimal? markup_temp;

        public bool CheckedVal
        {
            get
            {
                return this.checkedVal;
            }
            set
            {
                // Assigning the current value does nothing, so no notification fires and the
                // pricing values are left as they are.
                if (this.checkedVal != value)
                {
                    if (value == false)
                    {
                        // Unchecking clears every pricing input; the Margin assignment also clears
                        // MarkUp through its own setter.
                        this.Margin = null;
                        this.MarkUp = null;
                        this.ConnectedWithBasePrice = null;
                    }
                    else
                    {
                        // Checking with no margin and no base-price link starts both percentages
                        // at 0, unless a VAT rate is set, in which case they stay null.
                        if (this.Margin == null && this.ConnectedWithBasePrice == null)
                        {
                            if (this.VatRateID != null)
                            {
                                this.Margin = null;
                                this.MarkUp = null;
                            }
                            else
                            {
                                this.Margin = 0;
                                this.MarkUp = 0;
                            }
                        }
                    }

                    this.checkedVal = value;
                    this.OnPropertyChanged("CheckedVal");
                }
            }
        }
        public Decimal? margin;

        public Decimal? Margin
        {
            get
            {
                return this.margin;
            }
            set
            {
                int max = 100;

                // Skips the update when the old and new values agree to two decimals and the old
                // value is non-null and non-zero; this ends the Margin to MarkUp to Margin loop
                // once the back-computed margin rounds to the same value.
                if (!(Math.Round(Convert.ToDecimal(this.margin), 2, MidpointRounding.AwayFromZero) == Math.Round(Convert.ToDecimal(value), 2, MidpointRounding.AwayFromZero) && this.margin != null && (this.margin != 0)))
                {
                    this.margin = value;
                    if (value != null)
                    {
                        if ((max - this.margin) != 0)
                        {
                            // Markup from margin is 100·m/(100−m), e.g. margin 20 gives 2000/80 =
                            // 25; a margin of 100 would divide by zero, so MarkUp is set to 0
                            // instead.
                            this.MarkUp = (max * this.margin) / (max - this.margin);
                        }
                        else
                        {
                            this.MarkUp = 0;
                        }
                        this.CheckedVal = true;
                    }
                    else
                    {
                        this.MarkUp = null;
                    }
                    this.OnPropertyChanged("Margin");
                }
            }
        }
        public Decimal? markUp;
        public Decimal? MarkUp
        {
            get
            {
                return this.markUp;
            }
            set
            {
                int max = 100;

                // This check uses plain inequality with no rounding, so the rounded check in
                // Margin is what stops the mutual recursion.
                if (this.markUp != value)
                {
                    this.markUp = value;
                    if (value != null)
                    {
                        if ((max + this.markUp) != 0)
                        {
                            // Margin from markup is 100·u/(100+u), e.g. markup 25 gives 2500/125 =
                            // 20; a markup of −100 sets Margin to 0.
                            this.Margin = (max * this.markUp) / (max + this.markUp);
                        }
                        else
                        {
                            this.Margin = 0;
                        }
                        this.CheckedVal = true;
                    }
                    else
                    {
                        this.Margin = null;
                    }
                    this.OnPropertyChanged("MarkUp");
                }
            }
        }

        public Boolean? connectedWithBasePrice;
        public Boolean? ConnectedWithBasePrice
        {
            get
            {
                return this.connectedWithBasePrice;
            }
            set
            {
                if (this.connectedWithBasePrice != value)
                {
                    this.connectedWithBasePrice = value;
                    // Any non-null link marks the row checked; setting null leaves CheckedVal
                    // unchanged.
                    if (value != null)
                        this.CheckedVal = true;
                    this.OnPropertyChanged("ConnectedWithBasePrice");
                }
            }
        }

        public System.Windows.Media.DrawingImage Icon { get; set; }

        public int? vatRateID;

        public int? VatRateID
        {

            get
            {
                return this.vatRateID;
            }
            set
            {

                if (this.vatRateID != value)
                {
                    // A new VAT rate clears both percentages, and re-checking the row then keeps
                    // them null.
                    this.vatRateID = value;
                    this.Margin = null;
                    this.MarkUp = null;
                }

                // Raised even when the value is unchanged.
                this.OnPropertyChanged("VatRateID");

            }
        }

        /// <summary>
        /// Only assigns the VAT rate, so the percentages are cleared only when vatid differs from
        /// the current rate.
        /// </summary>
        public void Recalculate(int vatid)
        {
            this.VatRateID = vatid;
        }

    }
}
