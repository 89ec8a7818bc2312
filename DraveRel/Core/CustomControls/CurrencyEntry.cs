/*
 * Entry that keeps currency input within MaxDigitCount whole digits and MaxDecimalCount decimals.
 * While the user types, TextChanged strips dollar signs, commas and minus signs, puts a 0 before a
 * lone point, and moves digits past the limit behind a decimal point. When focus is lost, the text
 * is parsed with the invariant culture and rewritten in the current culture's currency format.
 * Focus events toggle _lostFocus, which only the PropertyChanging handler reads.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace DraveRel.Core.CustomControls
{
    public class CurrencyEntry : CustomEntry
	{
		public int MaxDigitCount { get; set; }
        public int MaxDecimalCount { get; set; }

		bool _lostFocus = true;

		public CurrencyEntry()
		{
            TextChanged += CurrencyEntry_TextChanged;
            Unfocused += CurrencyEntry_Unfocused;
			Focused += CurrencyEntry_Focused;
            Text = string.Empty;
		}

		void CurrencyEntry_Focused(object sender, FocusEventArgs e)
		{
			_lostFocus = false;
		}

        /// <summary>
        /// Example with MaxDigitCount 5 and MaxDecimalCount 2: "1234567" becomes 12345.67,
        /// "1234567.8" becomes 12345.678, "1.2.3" becomes 1.23 and "42" becomes 42.00, each then
        /// formatted with "C".
        /// </summary>
        void CurrencyEntry_Unfocused(object sender, FocusEventArgs e)
        {
            CurrencyEntry CurrencyEntry = (CurrencyEntry)sender;
			_lostFocus = true;

            if (CurrencyEntry != null && !string.IsNullOrEmpty(CurrencyEntry.Text))
			{
				var currentValue = CurrencyEntry.Text;
				decimal newValue = 0;

				// Removes the first character whenever a dollar sign appears anywhere in the text.
				if (currentValue.Contains("$"))
				{
					currentValue = currentValue.Remove(0, 1);
				}

				if (currentValue.Contains("."))
				{
					var currencyPartition = currentValue.Split('.');

					if (currencyPartition != null && currencyPartition.Length > 1)
					{
						if (currencyPartition[0].Length > MaxDigitCount)
						{
                            string currencyPartitionCurrent = currencyPartition[0].Substring(0, MaxDigitCount);
							string currencyPartitionNew = currencyPartition[0].Substring(MaxDigitCount);
							string decimalReCalc = currencyPartitionCurrent + "." + currencyPartitionNew + currencyPartition[1];

                            newValue = decimal.Parse(decimalReCalc, CultureInfo.InvariantCulture);
                        }

						else if (currencyPartition.Length > 2)
						{
                            string decimalReCalc = currencyPartition[0] + "." + currencyPartition[1];
							// Joins the first two parts with a point, then appends the parts from
							// index MaxDecimalCount onward without the points between them.
							for (var i = MaxDecimalCount; i < currencyPartition.Length; i++)
							{
                                decimalReCalc += currencyPartition[i];
							}

							newValue = decimal.Parse(decimalReCalc, CultureInfo.InvariantCulture);
                        }
                        else
						{
							newValue = decimal.Parse(currentValue, CultureInfo.InvariantCulture);
						}
                    }
				}

				else if(currentValue.Length > MaxDigitCount)
				{
                    string currencyPartitionCurrent = currentValue.Substring(0, MaxDigitCount);
                    string currencyPartitionNew = currentValue.Substring(MaxDigitCount);
                    string decimalReCalc = currencyPartitionCurrent + "." + currencyPartitionNew;

					newValue = decimal.Parse(decimalReCalc, CultureInfo.InvariantCulture);
				}
                else
                {
					// Whole numbers within the digit limit get explicit zero cents before parsing.
					currentValue += ".00";

					newValue = decimal.Parse(currentValue, CultureInfo.InvariantCulture);
                }

				CurrencyEntry.Text = newValue.ToString("C");
			}
        }

		/// <summary>
		/// While the entry is focused, drops the first character of Text when the text contains a
		/// dollar sign.
		/// </summary>
		void CurrencyEntry_PropertyChanging(object sender, PropertyChangingEventArgs e)
		{
			if (!_lostFocus)
			{
                var CurrencyEntry = (CurrencyEntry)sender;

				if (CurrencyEntry != null && !string.IsNullOrEmpty(CurrencyEntry.Text))
				{
					if (CurrencyEntry.Text.Contains("$"))
					{
						CurrencyEntry.Text = CurrencyEntry.Text.Remove(0, 1);
					}
				}
			}
		}

        /// <summary>
        /// Each assignment to Text here raises TextChanged again, so the rewritten value passes
        /// through this handler once more. The rewrites stop once the value no longer matches a
        /// rule. With MaxDigitCount 5, typing "123456" gives "$12345.6", and the second pass
        /// changes nothing.
        /// </summary>
        void CurrencyEntry_TextChanged(object sender, TextChangedEventArgs e)
		{
			var CurrencyEntry = (CurrencyEntry)sender;

			if (CurrencyEntry != null && !string.IsNullOrEmpty(CurrencyEntry.Text))
            {
                var currentValue = CurrencyEntry.Text;

                if (currentValue.Contains("$"))
				{
					currentValue = currentValue.Replace("$", string.Empty);
				}

				if (currentValue.Contains(","))
				{
					currentValue = currentValue.Replace(",", string.Empty);
				}

				// Minus signs are removed and the handler returns; the reassignment runs it again
				// for the remaining rules.
				if (currentValue.Contains("-"))
				{
					currentValue = currentValue.Replace("-", string.Empty);
					CurrencyEntry.Text = currentValue;
					return;
				}

				else if (currentValue.Length == 1 && currentValue.Contains("."))
				{
					currentValue = currentValue.Insert(0, "0");
					CurrencyEntry.Text = currentValue;
					return;
				}

				var currencyPartition = currentValue.Split('.');

                if (currencyPartition != null && currencyPartition.Length > 0)
                {
                    // With more than one point, only an over-long whole part is handled: it is cut
                    // to MaxDigitCount and only the first decimal part is kept.
                    if (currencyPartition.Length > 2)
					{
						if (currencyPartition[0].Length > MaxDigitCount)
						{
							currencyPartition[0] = currencyPartition[0].Substring(0, MaxDigitCount);
							var newValue = "$" + currencyPartition[0] + "." + currencyPartition[1];
							CurrencyEntry.Text = newValue;
						}
                    }

					else if (currencyPartition.Length == 1)
					{
						if (currencyPartition[0].Length > MaxDigitCount)
						{
                            var currencyPartitionCurrent = currencyPartition[0].Substring(0, MaxDigitCount);
							var currencyPartitionNew = currencyPartition[0].Substring(MaxDigitCount);
							var newValue = "$" + currencyPartitionCurrent + "." + currencyPartitionNew;

							CurrencyEntry.Text = newValue;
						}
					}

					else if (currencyPartition.Length == 2)
					{
						// When the whole and decimal digits together exceed both limits combined,
						// the last decimal digit is dropped; with limits 5 and 2, "12345.678"
						// becomes "$12345.67".
						if (currencyPartition[1].Length > 0 && currencyPartition[0].Length + currencyPartition[1].Length > (MaxDecimalCount) + MaxDigitCount)
						{
							currencyPartition[1] = currencyPartition[1].Remove(currencyPartition[1].Length - 1, 1);
							var newValue = "$" + currencyPartition[0] + "." + currencyPartition[1];
							CurrencyEntry.Text = newValue;
						}
					}
                }
            }
        }
	}
}
