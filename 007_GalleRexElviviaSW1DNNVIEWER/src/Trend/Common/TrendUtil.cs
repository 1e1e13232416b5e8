/*
 * Validates and converts user-entered upper and lower axis limits, supplies default limits for
 * each data type, picks a grid step for a displayed time span, and holds three stepping lists:
 * plot counts, time spans and font sizes. ConvertUpperLower checks the type first, then blank
 * text, then each limit's text on its own, and only then compares the two parsed numbers.
 * ViewRateList moves an index through 38 fixed entries. ViewRateListForTimeInterval and
 * FontSizeList move a key through a SortedList and step to the nearest existing neighbouring key.
 * Each instance keeps its own current position, and no state is shared between the classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

using def = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;


namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    /// <summary>
    /// Static helpers and nested list types for the trend view; the nested classes keep their
    /// position per instance, while the static methods keep no state.
    /// </summary>
    public class TrendUtil
    {
        /// <summary>
        /// Result of ConvertUpperLower, with the checks made in the order these codes are listed;
        /// the first check that fails decides which code is returned, so a bad upper value hides a
        /// bad lower one.
        /// </summary>
        public enum ConvertUpperLowerResult
        {
            OK = 0,	// OK
            ERR_TYPE_INVALID = 1,	// typenӽ^Cv
            ERR_UPPER_EMPTY = 2,	// ̏
            ERR_LOWER_EMPTY = 3,	// ̉
            ERR_UPPER_INVALID = 4,	// ̒lsi͈͊OAj
            ERR_LOWER_INVALID = 5,	// ̒lsi͈͊OAj
            ERR_UPPER_LOWER_EQUAL = 6,	// ̏
            ERR_UPPER_LOWER_REVERSE = 7,	// ʐͼł͉
            ERR_TYPE_OVERFLOW = 8	// typeԂ̃ZbgɃG[
        }

        public static ConvertUpperLowerResult ConvertUpperLower( string upperStr, string lowerStr, def.DATA_TYPE type, bool isLogScale, out object upperVal, out object lowerVal )
        {
            upperVal = 0;
            lowerVal = 0;
            // BIT, STRING, BINARY and TIME have no numeric range to set and are rejected at once;
            // every other type takes the same numeric path, and the result is a double whatever
            // the type.
            switch ( type )
            {
                case def.DATA_TYPE.BIT:
                case def.DATA_TYPE.STRING:
                case def.DATA_TYPE.BINARY:
				case def.DATA_TYPE.TIME:
					return ConvertUpperLowerResult.ERR_TYPE_INVALID;
            }
            // Blank text is reported as its own code before any parsing, so a caller can tell an
            // empty field from a malformed one.
            if ( upperStr == string.Empty )
            {
                return ConvertUpperLowerResult.ERR_UPPER_EMPTY;
            }
            if ( lowerStr == string.Empty )
            {
                return ConvertUpperLowerResult.ERR_LOWER_EMPTY;
            }

            // Upper-casing lets a lowercase exponent such as "1.5e+3" match the regex's [E] and
            // the Split('E') below.
            upperStr = upperStr.ToUpper();
            lowerStr = lowerStr.ToUpper();


            // ok is set false by any failing check, and the checks after it still run; reaching
            // the lower block means it is still true.
            bool ok = true;
            double dUpper = 0;
            double dLower = 0;

            try
            {
                if ( upperStr.Equals ( NumberFormatConverter.ToString( Double.PositiveInfinity ) ) || upperStr.Equals( NumberFormatConverter.ToString( Double.NegativeInfinity ) ) )
                {
                    ok = false;
                }
                if ( !NumberFormatConverter.TryParse( upperStr, NumberStyles.Any, out dUpper ) )
                {
                    ok = false;
                }
                // Matches one leading digit, an optional point, any further digits, E, a required
                // sign and at least one exponent digit. For example "1.5E+10", "-2E-3" and "15E+3"
                // match, while "1.5E10" (no sign) and ".5E+1" do not, and these go to the
                // plain-number branch.
                if ( Regex.IsMatch( upperStr, @"^[\-]?[0-9]{1}[\.]?[0-9]*[E]{1}[+\-]{1}[0-9]{1}[0-9]*$" ) )
                {
                    // On a log scale a zero mantissa such as "0E+5" is rejected. Any other value
                    // must lie between 2.225E-308 and 1.797E308 with its sign kept, so "-1E+2"
                    // (-100) fails on the lower bound.
                    if ( isLogScale )
                    {
                        string[] splitStr = upperStr.Split( 'E' );
                        if( 0 != NumberFormatConverter.ToDouble(splitStr[0]) )
                        {
                            double dUStr = NumberFormatConverter.ToDouble( upperStr );
                            // The bounds are close to the smallest normal and the largest finite
                            // double; "1.7975E+308" is above 1.797E308 and is rejected even though
                            // a double can hold it.
                            if( dUStr > 1.797E308 || dUStr < 2.225E-308 )
                            {
                                ok = false;
                            }
                        }
                        else
                        {
                            ok = false;
                        }
                    }
                    else
                    {
                        // On a linear scale a zero mantissa such as "0E+0" skips the range test
                        // and stays valid. Otherwise the absolute value must lie within the same
                        // bounds, so "-3E+5" passes and "1E-309" fails.
                        string[] splitStr = upperStr.Split( 'E' );
                        if( 0 != NumberFormatConverter.ToDouble(splitStr[0]) )
                        {
                            double dUStr = Math.Abs(NumberFormatConverter.ToDouble( upperStr ));
                            if( dUStr > 1.797E308 || dUStr < 2.225E-308 || 0 == dUStr)
                            {
                                ok = false;
                            }
                        }
                    }
                }
                else
                {
                    // Plain notation passes on a linear scale once parsed. On a log scale it must
                    // be strictly positive, so "0" or "-5" is rejected, because a logarithmic axis
                    // cannot show those values.
                    if( ( isLogScale ) && 
                        ( NumberFormatConverter.ToDouble( upperStr ) <= 0 ) )
                    {
                        ok = false;
                    }
                }
            }
            catch
            {
                ok = false;
            }

            if ( !ok )
            {
                return ConvertUpperLowerResult.ERR_UPPER_INVALID;
            }

            // Same checks as the upper block, reporting ERR_LOWER_INVALID instead; changes to one
            // block must be mirrored in the other.
            try
            {
                if ( lowerStr.Equals ( NumberFormatConverter.ToString( Double.PositiveInfinity ) ) || lowerStr.Equals( NumberFormatConverter.ToString( Double.NegativeInfinity ) ) )
                {
                    ok = false;
                }
                if ( !NumberFormatConverter.TryParse( lowerStr, NumberStyles.Any, out dLower ) )
                {
                    ok = false;
                }
                if ( Regex.IsMatch( lowerStr, @"^[\-]?[0-9]{1}[\.]?[0-9]*[E]{1}[+\-]{1}[0-9]{1}[0-9]*$" ) )
                {
                    if ( isLogScale )
                    {
                        string[] splitStr = lowerStr.Split( 'E' );
                        if( 0 != NumberFormatConverter.ToDouble(splitStr[0]) )
                        {
                            double dLStr = NumberFormatConverter.ToDouble( lowerStr );
                            if( dLStr > 1.797E308 || dLStr < 2.225E-308 )
                            {
                                ok = false;
                            }
                        }
                        else
                        {
                            ok = false;
                        }
                    }
                    else
                    {
                        string[] splitStr = lowerStr.Split( 'E' );
                        if( 0 != NumberFormatConverter.ToDouble(splitStr[0]) )
                        {
                            double dUStr = Math.Abs(NumberFormatConverter.ToDouble( lowerStr ));
                            if( dUStr > 1.797E308 || dUStr < 2.225E-308 || 0 == dUStr)
                            {
                                ok = false;
                            }
                        }
                    }
                }
                else
                {
                    if( ( isLogScale ) && 
                        ( NumberFormatConverter.ToDouble( lowerStr ) <= 0 ) )
                    {
                        ok = false;
                    }
                }

            }
            catch
            {
                ok = false;
            }

            if ( !ok )
            {
                return ConvertUpperLowerResult.ERR_LOWER_INVALID;
            }

            // ok
            try
            {
                // Only here do the out values receive the parsed doubles; an exception during this
                // conversion is reported as ERR_TYPE_OVERFLOW and leaves upperVal possibly set
                // while lowerVal is still 0.
                upperVal = NumberFormatConverter.ToDouble( upperStr );
                lowerVal = NumberFormatConverter.ToDouble( lowerStr );
            }
            catch ( Exception )
            {
                return ConvertUpperLowerResult.ERR_TYPE_OVERFLOW;
            }



            // The comparison uses the TryParse results, so "100" and "1.0E+2" both give 100 and
            // count as equal.
            if ( dUpper == dLower )
            {
                return ConvertUpperLowerResult.ERR_UPPER_LOWER_EQUAL;
            }

            // An upper limit below the lower one, such as upper 10 and lower 20, is reported as
            // reversed rather than swapped.
            if ( dUpper < dLower )
            {
                return ConvertUpperLowerResult.ERR_UPPER_LOWER_REVERSE;
            }

            return ConvertUpperLowerResult.OK;
        }

        /// <summary>
        /// ͈͐ݒ^OŎgplł
        /// </summary>
        /// <param name="type">^混_</param>
        /// <returns>͈yщ̏l</returns>
        public static double GetDefaultUpper( def.DATA_TYPE type )
        {
            double val = 0;
            // Returns the largest value the type's underlying storage can hold, as a double; BCD16
            // and BCD32 give 9999 and 99999999 because BCD stores one decimal digit per four bits.
            // STRING, BINARY, TIME and any other type fall to 0.
            switch ( type )
            {
                case def.DATA_TYPE.BIT:
                    val = 1;
                    break;
                case def.DATA_TYPE.SHORT:
                    val = NumberFormatConverter.ToDouble( (object)Int16.MaxValue );
                    break;
                case def.DATA_TYPE.USHORT:
                    val = NumberFormatConverter.ToDouble( (object)UInt16.MaxValue );
                    break;
                case def.DATA_TYPE.LONG:
                    val = NumberFormatConverter.ToDouble( (object)Int32.MaxValue );
                    break;
                case def.DATA_TYPE.ULONG:
                    val = NumberFormatConverter.ToDouble( (object)UInt32.MaxValue );
                    break;
                case def.DATA_TYPE.FLOAT:
                    val = NumberFormatConverter.ToDouble( (object)Single.MaxValue );
                    break;
                case def.DATA_TYPE.DOUBLE:
                    val = Double.MaxValue;
                    break;
                case def.DATA_TYPE.BCD16:
                    val = 9999;
                    break;
                case def.DATA_TYPE.BCD32:
                    val = 99999999;
                    break;
                default:
                    val = 0;
                    break;
            }
            return val;
        }

        /// <summary>
        /// ͈͐ݒ^OŎgpl̍ł
        /// </summary>
        /// <param name="type">^混_</param>
        /// <returns>͈yщ̉l</returns>
        public static double GetDefaultLower( def.DATA_TYPE type )
        {
            double val = 0;
            // Returns the smallest value of each type. For FLOAT and DOUBLE that is
            // Single.MinValue and Double.MinValue, the most negative finite values rather than the
            // smallest positive ones. Unsigned and BCD types and all other types give 0.
            switch ( type )
            {
                case def.DATA_TYPE.BIT:
                    val = 0;
                    break;
                case def.DATA_TYPE.SHORT:
                    val = NumberFormatConverter.ToDouble( (object)Int16.MinValue );
                    break;
                case def.DATA_TYPE.USHORT:
                    val = NumberFormatConverter.ToDouble( (object)(ushort)0 );
                    break;
                case def.DATA_TYPE.LONG:
                    val = NumberFormatConverter.ToDouble( (object)Int32.MinValue );
                    break;
                case def.DATA_TYPE.ULONG:
                    val = NumberFormatConverter.ToDouble( (object)0u );
                    break;
                case def.DATA_TYPE.FLOAT:
                    val = NumberFormatConverter.ToDouble( (object)Single.MinValue );
                    break;
                case def.DATA_TYPE.DOUBLE:
                    val = Double.MinValue;
                    break;
                case def.DATA_TYPE.BCD16:
                    val = 0;
                    break;
                case def.DATA_TYPE.BCD32:
                    val = 0;
                    break;
                default:
                    val = 0;
                    break;
            }
            return val;
        }

		/// <summary>
		/// \̃̊Ԋuߎl߂Ă߂܂B
		/// </summary>
		/// <param name="minDispDateTime"></param>
		/// <param name="maxDispDateTime"></param>
		/// <returns></returns>
		public static TimeSpan GetGridSpan( DateTime minDispDateTime, DateTime maxDispDateTime )
		{
			// Picks a grid step from a fixed table of bands, with each band's upper bound
			// inclusive. For example a 10-day span gives 2 days, exactly 24 hours gives 3 hours, 3
			// hours gives 30 minutes, and 90 seconds gives 12 seconds. A zero or negative span
			// (max before min) fails every test and ends at 1 ms.
			TimeSpan ts = maxDispDateTime - minDispDateTime;

			// Any span over one day returns inside this block, because its bands together cover
			// everything above one day.
			if( ts.TotalDays > 1 )
			{
				if( ts.TotalDays > 35 )
				{
					return new TimeSpan( 30, 0, 0, 0, 0 );
				}
				else if( ts.TotalDays > 14 && ts.TotalDays <= 35 )
				{
					return new TimeSpan( 5, 0, 0, 0, 0 );
				}
				else if( ts.TotalDays > 7 && ts.TotalDays <= 14 )
				{
					return new TimeSpan( 2, 0, 0, 0, 0 );
				}
				else if( ts.TotalDays > 5 && ts.TotalDays <= 7 )
				{
					return new TimeSpan( 1, 0, 0, 0, 0 );
				}
				else if( ts.TotalDays > 2 && ts.TotalDays <= 5 )
				{
					return new TimeSpan( 0, 12, 0, 0, 0 );
				}
				else if( ts.TotalDays > 1 && ts.TotalDays <= 2 )
				{
					return new TimeSpan( 0, 6, 0, 0, 0 );
				}
			}

			// Only spans up to 24 hours reach this point, so the bands here cover (1, 24] hours.
			if( ts.TotalHours > 1 )
			{
				if( ts.TotalHours > 12 && ts.TotalHours <= 24 )
				{
					return new TimeSpan( 0, 3, 0, 0, 0 );
				}
				else if( ts.TotalHours > 8 && ts.TotalHours <= 12 )
				{
					return new TimeSpan( 0, 2, 0, 0, 0 );
				}
				else if( ts.TotalHours > 4 && ts.TotalHours <= 8 )
				{
					return new TimeSpan( 0, 1, 0, 0, 0 );
				}
				else if( ts.TotalHours > 2 && ts.TotalHours <= 4 )
				{
					return new TimeSpan( 0, 0, 30, 0, 0 );
				}
				else if( ts.TotalHours > 1 && ts.TotalHours <= 2 )
				{
					return new TimeSpan( 0, 0, 15, 0, 0 );
				}
			}

			// Only spans up to 60 minutes reach this point, since anything longer was handled
			// above.
			if( ts.TotalMinutes > 1 )
			{
				if( ts.TotalMinutes > 30 && ts.TotalMinutes <= 60 )
				{
					return new TimeSpan( 0, 0, 6, 0, 0 );
				}
				else if( ts.TotalMinutes > 10 && ts.TotalMinutes <= 30 )
				{
					return new TimeSpan( 0, 0, 3, 0, 0 );
				}
				else if( ts.TotalMinutes > 5 && ts.TotalMinutes <= 10 )
				{
					return new TimeSpan( 0, 0, 1, 0, 0 );
				}
				else if( ts.TotalMinutes > 2 && ts.TotalMinutes <= 5 )
				{
					return new TimeSpan( 0, 0, 0, 30, 0 );
				}
				else if( ts.TotalMinutes > 1 && ts.TotalMinutes <= 2 )
				{
					return new TimeSpan( 0, 0, 0, 12, 0 );
				}
			}

			// Only spans up to 60 seconds reach this point.
			if( ts.TotalSeconds > 1 )
			{
				if( ts.TotalSeconds > 30 && ts.TotalSeconds <= 60 )
				{
					return new TimeSpan( 0, 0, 0, 6, 0 );
				}
				else if( ts.TotalSeconds > 10 && ts.TotalSeconds <= 30 )
				{
					return new TimeSpan( 0, 0, 0, 3, 0 );
				}
				else if( ts.TotalSeconds > 5 && ts.TotalSeconds <= 10 )
				{
					return new TimeSpan( 0, 0, 0, 1, 0 );
				}
				else if( ts.TotalSeconds > 2 && ts.TotalSeconds <= 5 )
				{
					return new TimeSpan( 0, 0, 0, 0, 500 );
				}
				else if( ts.TotalSeconds > 1 && ts.TotalSeconds <= 2 )
				{
					return new TimeSpan( 0, 0, 0, 0, 200 );
				}
			}

			// Spans of one second or less end here; anything at or below 10 ms, including zero or
			// negative spans, falls to the final 1 ms step.
			if( ts.TotalMilliseconds > 500 && ts.TotalMilliseconds <= 1000 )
			{
				return new TimeSpan( 0, 0, 0, 0, 100 );
			}
			else if( ts.TotalMilliseconds > 200 && ts.TotalMilliseconds <= 500 )
			{
				return new TimeSpan( 0, 0, 0, 0, 50 );
			}
			else if( ts.TotalMilliseconds > 100 && ts.TotalMilliseconds <= 200 )
			{
				return new TimeSpan( 0, 0, 0, 0, 20 );
			}
			else if( ts.TotalMilliseconds > 50 && ts.TotalMilliseconds <= 100 )
			{
				return new TimeSpan( 0, 0, 0, 0, 10 );
			}
			else if( ts.TotalMilliseconds > 20 && ts.TotalMilliseconds <= 50 )
			{
				return new TimeSpan( 0, 0, 0, 0, 5 );
			}
			else if( ts.TotalMilliseconds > 10 && ts.TotalMilliseconds <= 20 )
			{
				return new TimeSpan( 0, 0, 0, 0, 2 );
			}
			else
			{
				return new TimeSpan( 0, 0, 0, 0, 1 );
			}
		}

        /// <summary>
        /// An immutable pairing of a level number with a plot count; the private parameterless
        /// constructor leaves the two-argument one as the only public way to build it.
        /// </summary>
        public class ViewRate
        {
            private int level;
            private int plotCount;
            public int Level
            {
                get
                {
                    return this.level;
                }
            }
            public int PlotCount
            {
                get
                { 
                    return this.plotCount;
                }
            }
            private ViewRate()
            {
            }
            public ViewRate( int level, int plotCount )
            {
                this.level = level;
                this.plotCount = plotCount;
            }
        }
        /// <summary>
        /// An ArrayList of ViewRate entries plus an index into it. The index starts at 0, which is
        /// level 1 with 10 plots. Expansion moves toward fewer plots and Reduction toward more.
        /// </summary>
        public class ViewRateList : ArrayList
        {
            private int currentIndex;
            public ViewRate Current
            {
            	get
                {
                    // Casts the stored object back to ViewRate; entries added through the
                    // inherited ArrayList methods must also be ViewRate, or this cast throws.
                    return (ViewRate)this[currentIndex];
            	}
            }
            public ViewRateList()
            {
                // Levels 1 to 38 in list order, so each level sits at index level-1. Plot counts
                // rise by 10 up to 100, by 100 up to 1000, then by 1000 and by 10000, with 65535
                // at level 34.
                Add( new ViewRate( 1, 10 ) );
                Add( new ViewRate( 2, 20 ) );
                Add( new ViewRate( 3, 30 ) );
                Add( new ViewRate( 4, 40 ) );
                Add( new ViewRate( 5, 50 ) );
                Add( new ViewRate( 6, 60 ) );
                Add( new ViewRate( 7, 70 ) );
                Add( new ViewRate( 8, 80 ) );
                Add( new ViewRate( 9, 90 ) );
                Add( new ViewRate( 10, 100 ) );
                Add( new ViewRate( 11, 200 ) );
                Add( new ViewRate( 12, 300 ) );
                Add( new ViewRate( 13, 400 ) );
                Add( new ViewRate( 14, 500 ) );
                Add( new ViewRate( 15, 600 ) );
                Add( new ViewRate( 16, 700 ) );
                Add( new ViewRate( 17, 800 ) );
                Add( new ViewRate( 18, 900) );
                Add( new ViewRate( 19, 1000 ) );
                Add( new ViewRate( 20, 2000 ) );
                Add( new ViewRate( 21, 3000 ) );
                Add( new ViewRate( 22, 4000 ) );
                Add( new ViewRate( 23, 5000 ) );
                Add( new ViewRate( 24, 6000 ) );
                Add( new ViewRate( 25, 7000 ) );
                Add( new ViewRate( 26, 8000 ) );
                Add( new ViewRate( 27, 9000 ) );
                Add( new ViewRate( 28, 10000 ) );
                Add( new ViewRate( 29, 20000 ) );
                Add( new ViewRate( 30, 30000 ) );
                Add( new ViewRate( 31, 40000 ) );
                Add( new ViewRate( 32, 50000 ) );
                Add( new ViewRate( 33, 60000 ) );
                Add( new ViewRate( 34, 65535 ) );
                Add( new ViewRate( 35, 70000 ) );
                Add( new ViewRate( 36, 80000 ) );
                Add( new ViewRate( 37, 90000 ) );
                Add( new ViewRate( 38, 100000 ) );
            }
            /// <summary>
            /// Steps one entry back toward fewer plots; at index 0 it returns false and leaves the
            /// index unchanged.
            /// </summary>
            public bool Expansion()
            {
                bool bRet = false;
                if ( CanExpansion() )
                {
                    this.currentIndex--;
                    bRet = true;
                }
                return bRet;
            }
            public bool CanExpansion()
            {
                bool bRet = false;
                if ( this.currentIndex > 0 )
                {
                    bRet = true;
                }
                return bRet;
            }
            /// <summary>
            /// Steps one entry forward toward more plots; the bound comes from the live Count, so
            /// entries added or removed later change where this stops.
            /// </summary>
            public bool Reduction()
            {
                bool bRet = false;
                if ( CanReduction() )
                {
                    this.currentIndex++;
                    bRet = true;
                }
                return bRet;
            }
            public bool CanReduction()
            {
                bool bRet = false;
                if ( this.currentIndex < Count - 1 )
                {
                    bRet = true;
                }
                return bRet;
            }
            /// <summary>
            /// Searches linearly for an entry with the given level. If none matches, the index
            /// falls back to 12, which is level 13 with 400 plots, and false tells the caller that
            /// fallback was used.
            /// </summary>
            public bool SetCurrent( int level )
            {
                int i = 0;
                foreach( ViewRate vr in this )
                {
                    if( vr.Level == level )
                    {
                        this.currentIndex = i;
                        return true;
                    }
                    ++i;
                }

                this.currentIndex = 12;
                return false;
            }
        }
		/// <summary>
		/// 鎞Ԑ̌̒ls臒lƂĕێNXł
		/// </summary>
		public class ViewRateListForTimeInterval : SortedList<int, TimeSpan>
		{
            /// <summary>
            /// Key of the current entry. The public setter does not check it, so a value that is
            /// not a key makes CurrentViewSpan throw KeyNotFoundException.
            /// </summary>
            private int currentLevel;

            public int CurrentLevel
            {
                get
                { return currentLevel; }

                set
                { currentLevel = value; }
            }

            public TimeSpan CurrentViewSpan
            {
                get
                {
					return this[currentLevel];
                }
            }

			
			/// <summary>
			/// Builds 27 entries with keys 0 to 26 and spans from 10 ms to 35 days, then chooses
			/// the starting level from the given range; the table must be filled before
			/// SetCurrentSpan runs.
			/// </summary>
			public ViewRateListForTimeInterval( DateTime minDateTime, DateTime maxDateTime )
            {
				this.Add( 0, new TimeSpan( 0, 0, 0, 0, 10 ) );		//10[msec]	臒l5[msec]
				this.Add( 1, new TimeSpan( 0, 0, 0, 0, 20 ) );		//20[msec]	臒l10[msec]
				this.Add( 2, new TimeSpan( 0, 0, 0, 0, 50 ) );		//50[msec]	臒l25[msec]
				this.Add( 3, new TimeSpan( 0, 0, 0, 0, 100 ) );		//100[msec]	臒l50[msec]
				this.Add( 4, new TimeSpan( 0, 0, 0, 0, 200 ) );		//200[msec]	臒l100[msec]
				this.Add( 5, new TimeSpan( 0, 0, 0, 0, 500 ) );		//500[msec]	臒l250[msec]
				this.Add( 6, new TimeSpan( 0, 0, 0, 1, 0 ) );		//1[sec]	臒l0.5[sec]
				this.Add( 7, new TimeSpan( 0, 0, 0, 2, 0 ) );		//2[sec]	臒l1[sec]
				this.Add( 8, new TimeSpan( 0, 0, 0, 5, 0 ) );		//5[sec]	臒l2.5[sec]
				this.Add( 9, new TimeSpan( 0, 0, 0, 10, 0 ) );		//10[sec]	臒l5[sec]
				this.Add( 10, new TimeSpan( 0, 0, 0, 30, 0 ) );		//30[sec]	臒l15[sec]
				this.Add( 11, new TimeSpan( 0, 0, 1, 0, 0 ) );		//1[min]	臒l30[sec]
				this.Add( 12, new TimeSpan( 0, 0, 2, 0, 0 ) );		//2[min]	臒l1[min]
				this.Add( 13, new TimeSpan( 0, 0, 5, 0, 0 ) );		//5[min]	臒l2[min]30[sec]
				this.Add( 14, new TimeSpan( 0, 0, 10, 0, 0 ) );		//10[min]	臒l5[min]
				this.Add( 15, new TimeSpan( 0, 0, 30, 0, 0 ) );		//30[min]	臒l15[min]
				this.Add( 16, new TimeSpan( 0, 1, 0, 0, 0 ) );		//1[hour]	臒l30[min]
				this.Add( 17, new TimeSpan( 0, 2, 0, 0, 0 ) );		//2[hour]	臒l1[hour]
				this.Add( 18, new TimeSpan( 0, 4, 0, 0, 0 ) );		//4[hour]	臒l2[hour]
				this.Add( 19, new TimeSpan( 0, 8, 0, 0, 0 ) );		//8[hour]	臒l4[hour]
				this.Add( 20, new TimeSpan( 0, 12, 0, 0, 0 ) );		//12[hour]	臒l6[hour]
				this.Add( 21, new TimeSpan( 1, 0, 0, 0, 0 ) );		//1[day]	臒l12[hour]
				this.Add( 22, new TimeSpan( 2, 0, 0, 0, 0 ) );		//2[day]	臒l1[day]
				this.Add( 23, new TimeSpan( 5, 0, 0, 0, 0 ) );		//5[day]	臒l2[day]12[hour]
				this.Add( 24, new TimeSpan( 7, 0, 0, 0, 0 ) );		//7[day]	臒l5[day]
				this.Add( 25, new TimeSpan( 14, 0, 0, 0, 0 ) );		//14[day]	臒l7[day]
				this.Add( 26, new TimeSpan( 35, 0, 0, 0, 0 ) );		//35[day]	臒l14[day]
				this.SetCurrentSpan( minDateTime, maxDateTime );
			}

			/// <summary>
			/// 𑝂₷BviewįʂƂ}C㏑ދ߁Avٱ݂̉gѺްނƂ}C̒lglj
			/// </summary>
			/// <returns></returns>
            public bool Expansion()
            {
                // Expansion here means a shorter span and a lower key. The loop walks down from
                // the current key to the next existing lower key, so gaps in the keys are skipped;
                // with the built-in keys 0..26 it moves exactly one step.
                if ( CanExpansion() )
                {
					for( int cnt = currentLevel; cnt >= 0; cnt-- )
					{
						if( IsExistsLevel( cnt - 1 ) )
						{
							currentLevel = cnt - 1;
							return true;
						}
					}
                }
				return false;
            }

			/// <summary>
			/// 𑝂₹邩BviewįʂæĂޔۓIɂ
			/// </summary>
			/// <returns></returns>
            public bool CanExpansion()
            {
                // Only the lower end at key 0 is checked; whether a lower key really exists is
                // settled by the loop in Expansion.
                if ( currentLevel > 0 )
                {
                    return true;
                }
                return false;
            }

			/// <summary>
			/// ޏ键抸炷BviewįʂƂ}CJٰē炵Avٱ݂̺ްނƂ}C̒lgȂɕ
			/// </summary>
			/// <returns></returns>
            public bool Reduction()
            {
                // Moves to the next existing higher key. The loop stops at Count-1, so it finds a
                // key only while the keys run 0..Count-1, as the constructor builds them.
                if ( CanReduction() )
                {
					for( int cnt = currentLevel; cnt <= Count - 1; cnt++ )
					{
						if( IsExistsLevel( cnt + 1 ) )
						{
							currentLevel = cnt + 1;
							return true;
						}
					}
                }
				return false;
            }

			/// <summary>
			/// 킷薷bview킷Ȃ
			/// </summary>
			/// <returns></returns>
            public bool CanReduction()
            {
				// Count-1 is the highest key only while the keys are the consecutive 0..Count-1
				// set from the constructor.
				if ( currentLevel < Count - 1 )
                {
                    return true;
                }
                return false;
            }

			/// <summary>
			/// SortedListKeyvelKey咲ظlbԂ
			/// </summary>
			/// <param name="level"></param>
			/// <returns></returns>
			private bool IsExistsLevel( int level )
			{
				// Used by the stepping loops so that they only land on keys that are present in
				// the list.
				return this.ContainsKey( level );
			}


			/// <summary>
			/// CurrentLevel𓯂̌^̒lX^[gŞBNX
			/// </summary>
			/// <param name="minDateTime"></param>
			/// <param name="maxDateTime"></param>
			public void SetCurrentSpan( DateTime minDateTime, DateTime maxDateTime )
			{
				// Takes the first level in ascending key order whose span is strictly longer than
				// the displayed range. For example 3 minutes selects the 5-minute level 13,
				// exactly 2 minutes also selects 13, and a negative range selects 0.
				TimeSpan nowSpan = maxDateTime - minDateTime;

				foreach( KeyValuePair<int, TimeSpan> levelAndSpan in this )
				{
					if( nowSpan < levelAndSpan.Value )
					{
						this.currentLevel = levelAndSpan.Key;
						return;
					}
				}
				// A range of 35 days or more exceeds every entry and takes the last level, which
				// is key 26 for the built-in table.
				this.currentLevel = Count - 1;
			}	
		}

        /// <summary>
        /// Font sizes keyed by level 1 to 16. Unlike the time-interval list, Expansion here raises
        /// the level and gives a larger font, and Reduction lowers it.
        /// </summary>
        public class FontSizeList : SortedList<int, float>
        {
            /// <summary>
            /// Ŏgp ŏ̃xl
            /// </summary>
            private int minLevel;

            /// <summary>
            /// ŏ ő̃xl
            /// </summary>
            private int maxLevel;

            /// <summary>
            /// ݎgp xl
            /// </summary>
            private int currentLevel;

            /// <summary>
            /// The setter does not check the value; a level outside the keys makes CurrentFontSize
            /// throw KeyNotFoundException.
            /// </summary>
            public int CurrentLevel
            {
                get
                { return this.currentLevel; }

                set
                { this.currentLevel = value; }
            }

            /// <summary>
            /// mF\I\Ò
            /// </summary>
            public float CurrentFontSize
            {
                get
                {
                    return this[this.currentLevel];
                }
            }

            /// <summary>
            /// RXgN^
            /// </summary>
            public FontSizeList()
            {
                // The limits 1 and 16 are set by hand and must match the first and last keys added
                // below, or the Can methods will allow steps to levels that do not exist.
                this.minLevel = 1;
                maxLevel = 16;

                this.Add(1, 8.25f);
                this.Add(2, 9f);
                this.Add(3, 10f);
                this.Add(4, 11f);
                this.Add(5, 12f);
                this.Add(6, 14f);
                this.Add(7, 16f);
                this.Add(8, 18f);
                this.Add(9, 20f);
                this.Add(10, 22f);
                this.Add(11, 24f);
                this.Add(12, 26f);
                this.Add(13, 28f);
                this.Add(14, 36f);
                this.Add(15, 48f);
                this.Add(16, 72f);

                // The starting level depends on the current UI culture, so two threads with
                // different cultures can start at different sizes.
                this.currentLevel = GetDefaultFontSizeLevel();
            }

            /// <summary>
            /// ݎgpŏlԂ܂(CDo[થjB
            /// </summary>
            /// <returns></returns>
            public static int GetDefaultFontSizeLevel()
            {
                // LCID selects the default level: English and all unlisted cultures get level 1
                // (8.25), and Japanese and Simplified Chinese get level 2 (9).
                int lcid = System.Threading.Thread.CurrentThread.CurrentUICulture.LCID;
                switch (lcid)
                {
                    case LanguageCode.ENGLISH:
                        // p
                        return 1;
                    case LanguageCode.JAPANESE:
                        // {
                        return 2;
                    case LanguageCode.SIMPLIFIED_CHINESE:
                        return 2;
                    default:
                        return 1;
                }
            }

            /// <summary>
            /// 𑝂₷BviewįʂƂ}C㏑ދ߁Avٱ݂̉gѺްނƂ}C̒lglj
            /// </summary>
            /// <returns></returns>
            public bool Expansion()
            {
                // Walks up to the next existing key above the current one. With currentLevel 15
                // the loop bound Count-1 is 15, so it still checks 16 and stops there.
                if (CanExpansion())
                {
                    for (int cnt = this.currentLevel; cnt <= this.Count - 1; cnt++)
                    {
                        if (this.IsExistsLevel(cnt + 1))
                        {
                            this.currentLevel = cnt + 1;
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// 𑝂₹邩BviewįʂæĂޔۓIɂ
            /// </summary>
            /// <returns></returns>
            public bool CanExpansion()
            {
                // Bounded by the fixed maxLevel, not by Count, so adding entries beyond 16 does
                // not make them reachable through Expansion.
                if (this.currentLevel < maxLevel)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// ޏ键抸炷BviewįʂƂ}CJٰē炵Avٱ݂̺ްނƂ}C̒lgȂɕ
            /// </summary>
            /// <returns></returns>
            public bool Reduction()
            {
                // Walks down to the next existing key; at minLevel 1 CanReduction is false, so key
                // 0, which is never added, is never tried.
                if (CanReduction())
                {
                    for (int cnt = this.currentLevel; cnt >= 0; cnt--)
                    {
                        if (this.IsExistsLevel(cnt - 1))
                        {
                            this.currentLevel = cnt - 1;
                            return true;
                        }
                    }
                }

                return false;
            }

            /// <summary>
            /// 킷薷bview킷Ȃ
            /// </summary>
            /// <returns></returns>
            public bool CanReduction()
            {
                if (this.currentLevel > minLevel)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// SortedListKeyvelKey咲ظlbԂ
            /// </summary>
            /// <param name="level"></param>
            /// <returns></returns>
            private bool IsExistsLevel(int level)
            {
                // Guards the stepping loops so a move lands only on a level that has a font size.
                return this.ContainsKey(level);
            }
        }
    }
}
