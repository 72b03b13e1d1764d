/*
 * Static text helpers: substring and search routines that return empty text instead of throwing,
 * splitting and trimming of delimited text, number formatting through precision format strings,
 * and conversions between numbers and two survey notations, degree-minute-second angles and picket
 * (ПК) chainage. Most formatting uses CultureManager.DefaultCulture, and numeric parsing goes
 * through Evaluations.GetLogicDouble, whose Flag gates whether its Value is used. Symbols.Numbers
 * and Symbols.Delimiters decide which characters count as number characters and as separators.
 * Null string inputs don't throw here; they give an empty, zero, -1, NaN or None result.
 */
using System;
using System.Collections.Generic;
using Zenravo.Common.DataTypes;
namespace Zenravo.Common.StringHandle
{
	public static class Strings
	{
		/// <summary>
		/// Returns the first unbroken run of characters found in Symbols.Numbers, or empty text
		/// when the input is null or has none. The first loop finds the run's start n1, the second
		/// walks to the first non-number n2, which stays at Length when the run reaches the end. If
		/// digits are in Symbols.Numbers, "km 125 m" yields "125".
		/// </summary>
		public static string SubstringNumbers(string Original)
		{
			string S = string.Empty;
			if(Original != null)
			{
				bool N1 = false;
				bool N2 = false;
				int n1 = 0;
				int n2 = Original.Length;
				while(!N1 & (n1 < Original.Length))
				{ // Номер первого символа
					if(Symbols.Numbers.Contains(Original[n1]))
					{
						N1 = true;
					}
					else
					{
						n1++;
					}
				}
				if(N1)
				{
					n2 = n1;
					while(!N2 & (n2 < Original.Length))
					{
						if(!Symbols.Numbers.Contains(Original[n2]))
						{
							N2 = true;
						}
						else
						{
							n2++;
						}
					}
				}
				if(N1)
				{
					S = Substring(Original, n1, n2-n1);
				}
			}
			return S;
		}		
		/// <summary>
		/// Null input or a start outside 0..Length-1 gives empty text, and Count is clipped to the
		/// characters left; a negative Count makes String.Substring throw, which the catch turns
		/// into empty text. For example ("abcdef", 4, 10) clips Count to 2 and returns "ef".
		/// </summary>
		public static string Substring(string Original, int StartPosition, int Count)
		{
			string S = string.Empty;
			if(Original != null)
			{
				if((StartPosition >= 0) && (StartPosition < Original.Length))
				{
					if(Original.Length - StartPosition < Count)
					{
						Count = Original.Length - StartPosition;
					}
					try
					{
						S = Original.Substring(StartPosition, Count);
					}
					catch
					{
						S = string.Empty;
					}
				}
				else
				{
					S = string.Empty;							
				}
			}
			else
			{
				S = string.Empty;
			}
			return S;
		}
		/// <summary>
		/// Same guards as the three-argument overload; a start equal to Length also yields empty
		/// text.
		/// </summary>
		public static string Substring(string Original, int StartPosition)
		{
			string S = string.Empty;
			if(Original != null)
			{
				if((StartPosition >= 0) && (StartPosition < Original.Length))
				{
					try
					{
						S = Original.Substring(StartPosition);
					}
					catch
					{
						S = string.Empty;
					}
				}
				else
				{
					S = string.Empty;							
				}
			}
			else
			{
				S = string.Empty;
			}
			return S;
		}
		/// <summary>
		/// Returns the first index where Fragment occurs, comparing ordinally via the clipped
		/// Substring, or -1 when it is absent or either argument is null. Setting i to Length ends
		/// the loop after the first hit. Near the end the clipped piece is shorter than Fragment,
		/// so it cannot match there. An empty Fragment matches at 0 in a non-empty string but gives
		/// -1 in an empty one.
		/// </summary>
		public static int FindFragment(string Original, string Fragment)
		{
			int Position = -1;
			if(Original != null && Fragment != null)
			{
				for(int i = 0; i < Original.Length; i++)
				{
					if(Substring(Original, i, Fragment.Length) == Fragment)
					{
						Position = i;
						i = Original.Length; // end for
					}
				}
			
			}
			return Position;
		}		
        /// <summary>
        /// Scans back from the end for the last '.', steps one past it and returns the rest, so
        /// "a.tar.gz" gives "gz" and a trailing dot gives empty text; with no dot, or for null or
        /// empty input, the result is empty. DidntFind becomes true exactly when a dot was found.
        /// </summary>
        public static string GetFileExtension(string FullFileName)
        {
            string Extension = string.Empty;
            if (!string.IsNullOrEmpty(FullFileName))
            {
                int posPoint = FullFileName.Length - 1;
                bool DidntFind = false;
                for (; posPoint >= 0; posPoint--)
                {
                    if (FullFileName[posPoint] == '.')
                    {
                        posPoint++;
                        DidntFind = true;
                        break;
                    }
                }
                if (DidntFind)
                {
                    Extension = Substring(FullFileName, posPoint);
                }
            }
            return Extension;
        }		
		/// <summary>
		/// Breaks text into pieces of at most MaxLength characters, cutting at Symbols.Delimiters
		/// characters and dropping the delimiter at each cut. Each pass starts just after the
		/// previous cut and remembers the last delimiter inside the window; if the window reaches
		/// the end of the text, the whole remainder is taken. A word longer than MaxLength is not
		/// split: that piece runs to the next delimiter or the end. Separator grows on every pass,
		/// so the loop ends.
		/// </summary>
		public static List<string> DivideString(string Original, int MaxLength)
		{
			List<string> StringList = new List<string>();
			if(Original != null)
			{
				int Separator = -1;
				// With a space as delimiter, "aa bb cc" and MaxLength 5 gives "aa" (cut at index
				// 2) and then "bb cc", since the window from index 3 reaches the end and sets
				// Separator to Length. An empty string yields one empty piece.
				while(Separator < Original.Length)
				{
					int LexemStart = Separator + 1;
					int i = LexemStart;
					for(; (i - LexemStart < MaxLength) && (i + 1 <= Original.Length); i++)
					{
						if(Symbols.Delimiters.Contains(Original[i]))
						{
							Separator = i;
						}
						if(i + 1 == Original.Length)
						{
							Separator = Original.Length;
						}
					}
					// No delimiter fell inside the window, so the scan continues from where it
					// stopped to the first later delimiter.
					if(Separator < LexemStart)
					{
						for(;(i + 1 <= Original.Length); i++)
						{
							if(Symbols.Delimiters.Contains(Original[i]))
							{
								Separator = i;
								i = Original.Length;
							}						
						}
					}
					// Still none, so the piece runs to the end of the text.
					if(Separator < LexemStart)
					{
						Separator = Original.Length;
					}
					StringList.Add(Original.Substring(LexemStart,Separator - LexemStart));
				}
			}
			return StringList;
		}		
		/// <summary>
		/// Copies the text replacing every OriginalChar with TargetChar, building it by string
		/// concatenation one character at a time; null gives empty text.
		/// </summary>
		public static string ChangeSymbol(string OriginalString, char OriginalChar, char TargetChar)
		{
			string NewString = string.Empty;
			int i = 0;
            if (OriginalString != null)
            {
                for (; i < OriginalString.Length; i++)
                {
                    if (OriginalString[i] == OriginalChar)
                    {
                        NewString += TargetChar.ToString();
                    }
                    else
                    {
                        NewString += OriginalString[i].ToString();
                    }
                }
            }
			return NewString;
		}
		/// <summary>
		/// Copies the text without any ExcludeChar; null gives empty text.
		/// </summary>
		public static string ExcludeSymbol(string OriginalString, char ExcludeChar)
		{
			string NewString = string.Empty;
			if(OriginalString != null)
			{
				for(int i = 0; i < OriginalString.Length; i++)
				{
					if(OriginalString[i] != ExcludeChar)
					{
						NewString += OriginalString[i].ToString();
					}
				}
			}
			return NewString;
		}
		/// <summary>
		/// Drops trailing entries that are blank once Delimiter characters and spaces are removed,
		/// and returns a new array with the rest; blank entries before the last non-blank one stay.
		/// A null entry counts as blank, since ExcludeSymbol turns null into empty text. With ';'
		/// as Delimiter, ["a;b", ";", " "] gives ["a;b"]; all-blank input gives an empty array and
		/// null input gives null.
		/// </summary>
		public static string[] ExcludeEndSpaces(string[] OriginalContents, char Delimiter)
		{
			if(OriginalContents != null)
			{
				bool NoCoinsidence = true;
				int Length = OriginalContents.Length;
				Length--;
				while((Length >= 0)  & NoCoinsidence)
				{
					if(ExcludeSymbol(ExcludeSymbol(OriginalContents[Length],Delimiter),' ')
					   == string.Empty)
					{
						Length = Length - 1;
					}
					else
					{
						NoCoinsidence = false;
					}
				}
				int LengthNew = Length + 1;
				string[] Text = new string[LengthNew];
				for(Length = 0; Length < LengthNew; Length++)
				{
					Text[Length] = OriginalContents[Length];
				}
				return Text;
			}
			return null;
		}
		/// <summary>
		/// Splits on Delimiter and pads the result with empty strings up to minLength entries;
		/// Array.Resize fills the new slots with null, which the loop replaces. For example "a;b"
		/// with ';' and minLength 4 gives ["a","b","",""]. Longer results are not cut, and null
		/// input gives an empty array.
		/// </summary>
		public static string[] String2Array(string Original, char Delimiter, byte minLength)
		{
			string[] Contents = new string[0];
            if (Original != null)
            {
                Contents = Original.Split(Delimiter);
                if (Contents != null)
                {
                    if (Contents.Length < minLength)
                    {
                        Array.Resize<string>(ref Contents, minLength);
                    }
                    for (int i = 0; i < Contents.Length; i++)
                    {
                        if (Contents[i] == null)
                        {
                            Contents[i] = string.Empty;
                        }
                    }
                }
                else
                {
                    Contents = new string[0];
                }
            }
			return Contents;
		}
		/// <summary>
		/// Parses an angle written with degree, minute and second marks into decimal degrees. Each
		/// run of Symbols.Numbers characters is remembered from its first character, and the marker
		/// after it assigns that run to degrees (char code 176, the degree sign, or 'd'/'D'),
		/// minutes (apostrophe, 'm', 'M') or seconds (double quote, 's', 'S'). A marker must follow
		/// the number directly, since any other non-number character resets Number. A '-' anywhere
		/// makes the whole result negative.
		/// </summary>
		public static double ConvertAngleDescription2Degrees(string AngleDescription)
		{
			double GeneralAngle = 0;
			if(AngleDescription != null)
			{
				string Degrees = string.Empty;
				string Minutes = string.Empty;
				string Seconds = string.Empty;
				LogicDouble DegreesDouble = new LogicDouble(false,0);
				LogicDouble MinutesDouble = new LogicDouble(false,0);
				LogicDouble SecondsDouble = new LogicDouble(false, 0);
				double bMinus = 1;
				bool Number = false;
				int j = 0;
				int Start = -1;
				int Capacity = 0;
                try
                {
                    for (; j < AngleDescription.Length; j++)
                    {
                        if (AngleDescription[j] == '-')
                        {
                            bMinus = -1;
                        }
                        if (Symbols.Numbers.Contains(AngleDescription[j]) && !Number)
                        {
                            Start = j;
                            Number = true;
                        }
                        if (((AngleDescription[j] == 176) || (AngleDescription[j] == 'd') || (AngleDescription[j] == 'D')) && Number)
                        {
                            Capacity = j - Start;
                            Degrees = AngleDescription.Substring(Start, Capacity);
                        }
                        else if (((AngleDescription[j] == '\'') || (AngleDescription[j] == 'm') || (AngleDescription[j] == 'M')) && Number)
                        {
                            Capacity = j - Start;
                            Minutes = AngleDescription.Substring(Start, Capacity);
                        }
                        else if (((AngleDescription[j] == '"') || (AngleDescription[j] == 's') || (AngleDescription[j] == 'S')) && Number)
                        {
                            Capacity = j - Start;
                            Seconds = AngleDescription.Substring(Start, Capacity);
                            // A seconds mark ends the scan; the check below guards the index,
                            // which now equals Length.
                            j = AngleDescription.Length;
                        }
                        if (j < AngleDescription.Length && !Symbols.Numbers.Contains(AngleDescription[j]))
                        {
                            Number = false;
                        }
                    }
                    if (Degrees != string.Empty)
                    {
                        DegreesDouble = Evaluations.GetLogicDouble(Degrees);
                    }
                    if (Minutes != string.Empty)
                    {
                        MinutesDouble = Evaluations.GetLogicDouble(Minutes);
                    }
                    if (Seconds != string.Empty)
                    {
                        SecondsDouble = Evaluations.GetLogicDouble(Seconds);
                    }
                    // Parts that parsed are summed, so 12°30'36" gives 12 + 0.5 + 0.01 = 12.51;
                    // the sum is then reduced below 360 before the sign is applied, so "-370d"
                    // gives -10.
                    if (DegreesDouble.Flag)
                    {
                        GeneralAngle = GeneralAngle + DegreesDouble.Value;
                    }
                    if (MinutesDouble.Flag)
                    {
                        GeneralAngle = GeneralAngle + MinutesDouble.Value / 60;
                    }
                    if (SecondsDouble.Flag)
                    {
                        GeneralAngle = GeneralAngle + SecondsDouble.Value / 3600;
                    }
                    while (GeneralAngle >= 360)
                    {
                        GeneralAngle = GeneralAngle - 360;
                    }
                    GeneralAngle = GeneralAngle * bMinus;
                    // If no part parsed the result is NaN; null input returns 0, and any exception
                    // returns NaN.
                    if (!DegreesDouble.Flag && !MinutesDouble.Flag && !SecondsDouble.Flag)
                    {
                        GeneralAngle = double.NaN;
                    }
                }
                catch
                {
                    GeneralAngle = double.NaN;
                }
			}
			return GeneralAngle;
		}
        /// <summary>
        /// Formats decimal degrees as text. _0 rounds to whole degrees, half to even, and appends
        /// the degree sign; XXdXXm and XXdXXmXXs split off the sign, truncate to whole degrees and
        /// turn the fraction into minutes, or minutes and seconds, rounded half to even and padded
        /// to two digits. Any other AngleRound value returns empty text.
        /// </summary>
        public static string ConvertAngle2String(double GivenAngle, AngleRoundDescription AngleRound)
        {
            /// Данная процедура преобразует значение типа double в строку,
            /// причем строка представляет собой текстовый аналог,
            /// содержащий выражения "град. мин. сек."
            string StringAngle = string.Empty;
            if (AngleRound == AngleRoundDescription._0)
            {
                StringAngle = Math.Round(GivenAngle, 0, MidpointRounding.ToEven).ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture) + "°";
            }
            else
            {
                string Sign = GivenAngle < 0 ? "-" : string.Empty;
                GivenAngle = Math.Abs(GivenAngle);
                double Degrees = Math.Truncate(GivenAngle);
                double Minutes = (GivenAngle - Degrees) * 60;
                if (AngleRound == AngleRoundDescription.XXdXXm)
                {
                    Minutes = Math.Round(Minutes, 0, MidpointRounding.ToEven);
                    // Rounding can reach 60 minutes, which is carried into degrees: 12.9999 gives
                    // 59.994 minutes, rounded to 60, so the text is 13°00'.
                    if (Minutes == 60)
                    {
                        Degrees++;
                        Minutes = 0;
                    }
                    string StringMinutes = Minutes.ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture);
                    if (StringMinutes.Length == 1)
                    {
                        StringMinutes = "0" + StringMinutes;
                    }
                    StringAngle = Sign + Degrees.ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture) + "°" + StringMinutes + "'";
                }
                else if (AngleRound == AngleRoundDescription.XXdXXmXXs)
                {
                    // Seconds come from the minute fraction, so 10.5125 gives 30.75 minutes and
                    // the text 10°30'45". A 60 after rounding carries into minutes, and 60 minutes
                    // carry into degrees.
                    double Seconds = Minutes - Math.Truncate(Minutes);
                    Minutes = Math.Truncate(Minutes);
                    Seconds = Seconds * 60;
                    Seconds = Math.Round(Seconds, 0, MidpointRounding.ToEven);
                    if (Seconds == 60)
                    {
                        Minutes++;
                        Seconds = 0;
                        if (Minutes == 60)
                        {
                            Degrees++;
                            Minutes = 0;
                        }
                    }
                    string StringMinutes = Minutes.ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture);
                    if (StringMinutes.Length == 1)
                    {
                        StringMinutes = "0" + StringMinutes;
                    }
                    string StringSeconds = Seconds.ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture);
                    if (StringSeconds.Length == 1)
                    {
                        StringSeconds = "0" + StringSeconds;
                    }
                    StringAngle = Sign + Degrees.ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture) + "°" + StringMinutes + "'" + StringSeconds + "\"";
                }
            }
            return StringAngle;
        }		
        /// <summary>
        /// Метод переводит двойное число в выражение пикетажного значения
        /// </summary>
        /// <param name="Original">Число, которое переводится</param>
        /// <param name="PKRepresentation">Способ представления пикетажного
        /// значения</param>
        /// <param name="Round">Округление числа в выражении</param>
        /// <param name="intDigitCapacity">Кол-во разрядов для округления</param>
        /// <returns>Пикетажное значение в виде стоки</returns>
        public static string ConvertDouble2PK(double Original,
		                                     PicketageRepresentation PKRepresentation,
		                                     RoundDescription Round, int intDigitCapacity)
        {
            #region Переменные
            // fPlus records that the input was negative; the work is done on the absolute value,
            // and each representation adds the sign back in its own way.
            bool fPlus = false;
            if (Original < 0)
            {
                fPlus = true;
                Original = Math.Abs(Original);
            }
            // _Capacity rounds to intDigitCapacity places, which Math.Round accepts only from 0 to
            // 15; any other mode except _None first rounds to two places, away from zero.
            if (Round == RoundDescription._Capacity)
            {
                Original = Math.Round(Original, intDigitCapacity,
                                      MidpointRounding.AwayFromZero);
            }
            else if (Round != RoundDescription._None)
            {
                Original = Math.Round(Original, 2,
                                      MidpointRounding.AwayFromZero);
            }
            double Round_Integer = 0;
            double Round_Remains = 0;
            double Round_Decimals = 0;
            string StringPK = string.Empty;
            string StringStation = string.Empty;
            string StringDecimals = string.Empty;
            #endregion

            #region Округление
            // Splits into whole hundreds (the picket) and metres within it. Example: 1234.56 gives
            // picket 12, metres 34 and fraction .56, shown as "ПК12+34.56" in the standard form.
            Round_Integer = Math.Floor(Original / 100);
            Round_Remains = Original - Round_Integer * 100;
            Round_Decimals = Round_Remains - Math.Truncate(Round_Remains);
            Round_Remains = Math.Truncate(Round_Remains);
            // _50 snaps the metre fraction to 0, 0.5 or 1 (above 0.74 goes up, below 0.25 goes
            // down); _1 snaps it to 0 or 1, with exactly 0.5 going down; _None makes the fraction
            // print in the culture's default format instead of a fixed number of places.
            if (Round == RoundDescription._50)
            {
                if (Round_Decimals > 0.74)
                {
                    Round_Decimals = 1;
                }
                else if (Round_Decimals < 0.25)
                {
                    Round_Decimals = 0;
                }
                else
                {
                    Round_Decimals = 0.5;
                }
            }
            else if (Round == RoundDescription._1)
            {
                if (Round_Decimals > 0.5)
                {
                    Round_Decimals = 1;
                }
                else
                {
                    Round_Decimals = 0;
                }
            }
            else if (Round == RoundDescription._None)
            {
                intDigitCapacity = -1;
            }

            if (intDigitCapacity >= 0)
            {
                StringDecimals = Round_Decimals.ToString(GetPrecisionFormat(intDigitCapacity),
                                                                             CultureManager.DefaultCulture);
            }
            else
            {
                StringDecimals = Round_Decimals.ToString(CultureManager.DefaultCulture);
            }
            // The fraction lies in 0..1, so its text starts with '1' only when it rounded up to a
            // whole metre, which is carried into the metres and, at 100, into the picket. For
            // example 1299.8 with _50 gives picket 12, metres 99 and fraction 1, so it becomes
            // picket 13, metres 0.
            if (StringDecimals[0] == '1')
            {
                Round_Remains++;
                if (Round_Remains == 100)
                {
                    Round_Integer++;
                    Round_Remains = 0;
                }
            }
            // Dropping the leading digit keeps only the separator and decimals, ".56" from "0.56",
            // or nothing when the format has no decimals.
            StringDecimals = StringDecimals.Substring(1);
            #endregion

            #region Формирование строк
            StringPK = Round_Remains.ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture) + StringDecimals;
            // The two +00.00 forms pad metres below 10 to two digits, so 5.5 metres prints as
            // "05.50".
            if (Round_Remains < 10)
            {
                if ((PKRepresentation == PicketageRepresentation._PK0_PLUS00_00) ||
                    (PKRepresentation == PicketageRepresentation._PLUS00_00))
                {
                    StringPK = "0" + StringPK;
                }
            }

            // _PLUS00_00 gives only the metres part with a sign, e.g. "+34.56" for 1234.56 and
            // "-34.56" for -1234.56.
            if (PKRepresentation == PicketageRepresentation._PLUS00_00)
            {
                if (fPlus)
                {
                    StringStation = "-" + StringPK;
                }
                else
                {
                    StringStation = "+" + StringPK;
                }
            }
            else if (PKRepresentation == PicketageRepresentation._00_00)
            {
                // _00_00 gives the metres with no plus, adding "-" for negative input unless the
                // metres text parses as zero.
                LogicDouble LD = new LogicDouble(false, 0);
                bool fNull = false;
                LD = Evaluations.GetLogicDouble(StringPK);
                if (LD.Flag)
                {
                    if (LD.Value == 0)
                    {
                        fNull = true;
                    }
                }
                if (fPlus && !fNull)
                {
                    StringStation = "-" + StringPK;
                }
                else
                {
                    StringStation = StringPK;
                }
            }
            else if (PKRepresentation == PicketageRepresentation._PK0_PLUS00_00)
            {
                // _PK0_PLUS00_00 gives "ПК12+34.56"; when the metres text is exactly "00.00" only
                // "ПК12" is shown, so 1299.8 with _50 gives "ПК13". Negative input gives
                // "ПК-12-34.56", or "ПК0-34.56" when the picket is 0.
                if (StringPK == "00.00")
                {
                    if (fPlus && Round_Integer > 0)
                    {
                        StringStation = "ПК-" + Round_Integer.ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture);
                    }
                    else
                    {
                        StringStation = "ПК" + Round_Integer.ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture);
                    }
                }
                else
                {
                    if (fPlus && Round_Integer > 0)
                    {
                        StringStation = "ПК-" + Round_Integer.ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture);
                    }
                    else
                    {
                        StringStation = "ПК" + Round_Integer.ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture);
                    }
                    if (fPlus)
                    {
                        StringStation = StringStation + "-" + StringPK;
                    }
                    else
                    {
                        StringStation = StringStation + "+" + StringPK;
                    }
                }
            }
            else if (PKRepresentation == PicketageRepresentation._PK0)
            {
                // _PK0 and _0 print only the picket number, with and without the ПК prefix; the
                // minus appears only when the picket is above 0. Any other representation returns
                // empty text.
                if (fPlus && Round_Integer > 0)
                {
                    StringStation = "ПК-" + Round_Integer.ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture);
                }
                else
                {
                    StringStation = "ПК" + Round_Integer.ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture);
                }
            }
            else if (PKRepresentation == PicketageRepresentation._0)
            {
                if (fPlus && Round_Integer > 0)
                {
                    StringStation = "-" + Round_Integer.ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture);
                }
                else
                {
                    StringStation = Round_Integer.ToString(GetPrecisionFormat(0), CultureManager.DefaultCulture);
                }
            }
            #endregion
            return StringStation;
        }
        /// <summary>
        /// Uses two decimal places, which also makes the "00.00" check in the ПК+ form reachable.
        /// </summary>
        public static string ConvertDouble2PK(double Original, PicketageRepresentation PKRepresentation, RoundDescription Round)
        {
            return ConvertDouble2PK(Original, PKRepresentation, Round, 2);
        }
		/// <summary>
		/// Parses chainage text back into metres: the number after "ПК" counts hundreds and the
		/// number after '+' is added, so "ПК12+34.56" gives 12 × 100 + 34.56 = 1234.56. Without '+'
		/// the added part is 0.00, and without "ПК" the picket part is 0, so "+34.56" gives 34.56.
		/// Null input, a part that fails to parse or any exception gives NaN.
		/// </summary>
		public static double ConvertPK2Double(string Original)
		{
			/// Процедура преобразует текст, содержащий пикетажное выражение в
			/// двойное число
			double Double = double.NaN;
			if(Original != null)
			{
				string StringMain = string.Empty;
				string StringDecimals = string.Empty;
                try
                {
                    #region Поиск разделителей
                    int PK = Original.IndexOf("ПК");
                    int Plus = Original.IndexOf("+");
                    if (PK != -1)
                    {
                        PK = PK + 2;
                    }
                    if (Plus != -1)
                    {
                        // Reads the run of Symbols.Numbers characters right after the first '+' as
                        // the metres part.
                        int PlusN = Plus + 1;
                        bool Bottom = true;
                        while (Bottom)
                        {
                            Bottom = false;
                            if (PlusN < Original.Length)
                            {
                                if (Symbols.Numbers.Contains(Original[PlusN]))
                                {
                                    PlusN = PlusN + 1;
                                    Bottom = true;
                                }
                            }
                        }
                        Plus = Plus + 1;
                        int PlusLength = PlusN - Plus;
                        StringDecimals = Original.Substring(Plus, PlusLength);
                    }
                    else if (PK != -1)
                    {
                        StringDecimals = "0.00";
                    }
                    else
                    {
                        Double = double.NaN;
                    }
                    #endregion

                    #region Получение целой части
                    if (PK != -1)
                    {
                        if (Plus != -1)
                        {
                            // Plus already points past the '+', so Plus - PK - 1 is the length of
                            // the text between "ПК" and '+'.
                            StringMain = Original.Substring(PK, Plus - PK - 1);
                        }
                        else
                        {
                            StringMain = Original.Substring(PK);
                        }
                        // Within that text, skip to the first Symbols.Numbers character and keep
                        // only the run starting there; if there is none, StringMain becomes empty.
                        PK = 0;
                        // первый из цифровых символов
                        bool fNumFind = true;
                        while (fNumFind)
                        {
                            if (PK < StringMain.Length)
                            {
                                if (Symbols.Numbers.Contains(StringMain[PK]))
                                {
                                    fNumFind = false;
                                }
                                else
                                {
                                    PK++;
                                }
                            }
                            else
                            {
                                fNumFind = false;
                            }
                        }

                        int PKEnd = PK;
                        fNumFind = true;
                        while (fNumFind)
                        {
                            fNumFind = false;
                            if (PKEnd < StringMain.Length)
                            {
                                if (Symbols.Numbers.Contains(StringMain[PKEnd]))
                                {
                                    PKEnd++;
                                    fNumFind = true;
                                }
                            }
                        }

                        int PKLength = PKEnd - PK;
                        StringMain = StringMain.Substring(PK, PKLength);
                    }
                    else
                    {
                        StringMain = "0";
                    }
                    #endregion

                    #region Формирование числа
                    if (Double != double.NaN)
                    {
                        LogicDouble LMain = Evaluations.GetLogicDouble(StringMain);
                        LogicDouble LDecimals = Evaluations.GetLogicDouble(StringDecimals);
                        if ((LMain.Flag) && (LDecimals.Flag))
                        {
                            Double = LMain.Value * 100 + LDecimals.Value;
                        }
                        else
                        {
                            Double = double.NaN;
                        }
                    }
                    #endregion
                }
                catch
                {
                    Double = double.NaN;
                }
			}
			return Double;
		}	
		/// <summary>
		/// Doubles each underscore, so "a_b" becomes "a__b"; in WPF access text a doubled
		/// underscore shows as one literal underscore instead of marking an access key. Null gives
		/// empty text.
		/// </summary>
		public static string GetStringForDialogWindow(string Original)
		{
			string String = string.Empty;
			if(Original != null)
			{
				List<char> Signes = new List<char>();
				Signes.Add('_');
				for(int i = 0; i < Original.Length; i++)
				{
					String = String + Original[i].ToString();
					if(Signes.Contains(Original[i]))
					{
						String = String + Original[i].ToString();
					}
				}
			}
			return String;
		}
		/// <summary>
		/// With OnlyPositive, negative values give empty text, while zero still prints as "0".
		/// </summary>
		public static string GetStringFromInteger(int Value, bool OnlyPositive)
		{
			if(OnlyPositive)
			{
				if(Value >= 0)
				{
					return Value.ToString(CultureManager.DefaultCulture);
				}
				else
				{
					return string.Empty;
				}
			}
			else
			{
				return Value.ToString(CultureManager.DefaultCulture);
			}
		}
		/// <summary>
		/// NaN gives empty text; a Tolerance of 0 to 12 prints that many fixed decimals, e.g.
		/// 3.14159 with 2 gives "3.14", and any other value uses the default numeric format.
		/// </summary>
		public static string GetStringFromDouble(this double Value, int Tolerance)
		{
			if(double.IsNaN(Value))
			{
				return string.Empty;
			}
			else
			{
				if((Tolerance >= 0) && (Tolerance <= 12))
				{
					return Value.ToString(GetPrecisionFormat(Tolerance), CultureManager.DefaultCulture);
				}
				else
				{
					return Value.ToString(CultureManager.DefaultCulture);
				}
			}
		}
		/// <summary>
		/// NaN gives empty text; otherwise ToleranceFormat is passed to double.ToString as a .NET
		/// format string.
		/// </summary>
		public static string GetStringFromDouble(this double Value, string ToleranceFormat)
		{
			if(double.IsNaN(Value))
			{
				return string.Empty;
			}
			else
			{
                return Value.ToString(ToleranceFormat, CultureManager.DefaultCulture);
			}
		}
		/// <summary>
		/// Passes -1, which selects the default numeric format.
		/// </summary>
		public static string GetStringFromDouble(double Value)
		{
			return GetStringFromDouble(Value, -1);
		}
		/// <summary>
		/// Returns "0" for 0 and "0." followed by Tolerance zeros for 1 to 12; anything else falls
		/// back to two places, "0.00".
		/// </summary>
		public static string GetPrecisionFormat(int Tolerance)
		{
			string ToleranceFormat = string.Empty;
			if(Tolerance == 0)
			{
				ToleranceFormat = "0";
			}
			else if(Tolerance == 1)
			{
				ToleranceFormat = "0.0";
			}
			else if(Tolerance == 2)
			{
				ToleranceFormat = "0.00";
			}
			else if(Tolerance == 3)
			{
				ToleranceFormat = "0.000";
			}
			else if(Tolerance == 4)
			{
				ToleranceFormat = "0.0000";
			}
			else if(Tolerance == 5)
			{
				ToleranceFormat = "0.00000";
			}
			else if(Tolerance == 6)
			{
				ToleranceFormat = "0.000000";
			}
			else if(Tolerance == 7)
			{
				ToleranceFormat = "0.0000000";
			}
			else if(Tolerance == 8)
			{
				ToleranceFormat = "0.00000000";
			}
			else if(Tolerance == 9)
			{
				ToleranceFormat = "0.000000000";
			}
			else if(Tolerance == 10)
			{
				ToleranceFormat = "0.0000000000";
			}
			else if(Tolerance == 11)
			{
				ToleranceFormat = "0.00000000000";
			}
			else if(Tolerance == 12)
			{
				ToleranceFormat = "0.000000000000";
			}
			else
			{
				ToleranceFormat = "0.00";
			}
			return ToleranceFormat;
		}
        /// <summary>
        /// Builds a custom format with PrecisionBefore integer digits padded by zeros (2 to 12;
        /// anything else gives a single "0") and PrecisionAfter fixed decimals (1 to 12; anything
        /// else gives none). For example (3, 2) gives "000.00", which prints 5.5 as "005.50".
        /// </summary>
        public static string GetPrecisionFormat(int PrecisionBefore, int PrecisionAfter)
        {
            string PrecB = "0";
            string PrecA = string.Empty;

            if (PrecisionAfter == 1)
            {
                PrecA = ".0";
            }
            else if (PrecisionAfter == 2)
            {
                PrecA = ".00";
            }
            else if (PrecisionAfter == 3)
            {
                PrecA = ".000";
            }
            else if (PrecisionAfter == 4)
            {
                PrecA = ".0000";
            }
            else if (PrecisionAfter == 5)
            {
                PrecA = ".00000";
            }
            else if (PrecisionAfter == 6)
            {
                PrecA = ".000000";
            }
            else if (PrecisionAfter == 7)
            {
                PrecA = ".0000000";
            }
            else if (PrecisionAfter == 8)
            {
                PrecA = ".00000000";
            }
            else if (PrecisionAfter == 9)
            {
                PrecA = ".000000000";
            }
            else if (PrecisionAfter == 10)
            {
                PrecA = ".0000000000";
            }
            else if (PrecisionAfter == 11)
            {
                PrecA = ".00000000000";
            }
            else if (PrecisionAfter == 12)
            {
                PrecA = ".000000000000";
            }
            if (PrecisionBefore == 2)
            {
                PrecB = "00";
            }
            else if (PrecisionBefore == 3)
            {
                PrecB = "000";
            }
            else if (PrecisionBefore == 4)
            {
                PrecB = "0000";
            }
            else if (PrecisionBefore == 5)
            {
                PrecB = "00000";
            }
            else if (PrecisionBefore == 6)
            {
                PrecB = "000000";
            }
            else if (PrecisionBefore == 7)
            {
                PrecB = "0000000";
            }
            else if (PrecisionBefore == 8)
            {
                PrecB = "00000000";
            }
            else if (PrecisionBefore == 9)
            {
                PrecB = "000000000";
            }
            else if (PrecisionBefore == 10)
            {
                PrecB = "0000000000";
            }
            else if (PrecisionBefore == 11)
            {
                PrecB = "00000000000";
            }
            else if (PrecisionBefore == 12)
            {
                PrecB = "000000000000";
            }
            return PrecB + PrecA;
        }		
		/// <summary>
		/// Matches Description against RoundDescription member names ignoring case, so "_capacity"
		/// finds _Capacity; the names include their leading underscore. No match, null input or an
		/// exception gives _None.
		/// </summary>
		public static RoundDescription GetRoundDescriptionFromString(string Description)
		{
			RoundDescription Round = RoundDescription._None;
			if(Description != null)
			{
                try
                {
                    foreach (RoundDescription r in Enum.GetValues(typeof(RoundDescription)))
                    {
                        string s = Enum.GetName(typeof(RoundDescription), r);
                        if (s != null)
                        {
                            if (s.ToUpper() == Description.ToUpper())
                            {
                                Round = r;
                            }
                        }
                    }
                }
                catch
                {
                    Round = RoundDescription._None;
                }
			}
			return Round;
		}
	}
}
