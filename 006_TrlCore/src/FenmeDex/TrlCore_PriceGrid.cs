using System;
using ExtCore;

namespace TrlCore
{
    public class TrlCore_PriceGrid
    {
        public TrlCore_Context context;
        public Decimal BaseDataPrice;
        public Decimal BaseSoftwarePrice;
        public Decimal Limit;
        public ExtCore_ArrayList Levels;
        public TrlCore_PriceGrid(TrlCore_Context context)
        {
            this.context = context;
            Levels = new ExtCore_ArrayList(context);
        }
        /// <summary>
        /// Appends levels starting just above the current Limit, so call this in ascending order of
        /// limit. If decLimit is not above Limit, a nonzero block size adds nothing.
        /// </summary>
        public void DefineLevel(Decimal decLimit, Decimal decBlockSize, Decimal decSoftwarePricePerBlock, Decimal decDataPricePerBlock)
        {
            // A zero block size adds exactly one level reaching decLimit, whatever its width.
            if (decBlockSize == default(Decimal))
            {
                TrlCore_PriceGridLevel lvl = new TrlCore_PriceGridLevel(context);
                lvl.BaseAmount = Limit + .01M;
                Limit = decLimit;
                lvl.LimitAmount = Limit;
                lvl.SoftwarePricePerBlock = decSoftwarePricePerBlock;
                lvl.DataPricePerBlock = decDataPricePerBlock;
                Levels.Add(lvl);
                return;
            }
            // Blocks are added whole, so the last one may pass decLimit. For example, Limit 0,
            // decLimit 250 and block 100 give 0.01–100, 100.01–200 and 200.01–300, leaving Limit
            // at 300.
            while (decLimit > Limit)
            {
                TrlCore_PriceGridLevel lvl = new TrlCore_PriceGridLevel(context);
                lvl.BaseAmount = Limit + .01M;
                Limit += decBlockSize;
                lvl.LimitAmount = Limit;
                lvl.SoftwarePricePerBlock = decSoftwarePricePerBlock;
                lvl.DataPricePerBlock = decDataPricePerBlock;
                Levels.Add(lvl);
            }
        }
        public Decimal GetPrice(Decimal decAmount, out Decimal decSoftwarePrice, out Decimal decDataPrice)
        {
            decSoftwarePrice = BaseSoftwarePrice;
            decDataPrice = BaseDataPrice;
            int i = 0;
            // Prices add up over every level up to and including the one holding the amount.
            for (i = 0; i < Levels.Count; i++)
            {
                TrlCore_PriceGridLevel lvl = (TrlCore_PriceGridLevel)Levels[i];
                decSoftwarePrice += lvl.SoftwarePricePerBlock;
                decDataPrice += lvl.DataPricePerBlock;
                if (decAmount <= lvl.LimitAmount)
                    break;
            }
            // If the amount is above the last level's limit, the loop ran out, and both prices and
            // the total are zero.
            if (i == Levels.Count)
            {
                decSoftwarePrice = default(Decimal);
                decDataPrice = default(Decimal);
                return (Decimal)0;
            }
            // Decimal.Round rounds to even, so 125 becomes 12.5, then 12, then 120, while 135
            // becomes 140.
            decSoftwarePrice = Decimal.Round(decSoftwarePrice / 10, 0) * 10;
            decDataPrice = Decimal.Round(decDataPrice / 10, 0) * 10;
            return decSoftwarePrice + decDataPrice;
        }
    }
}
