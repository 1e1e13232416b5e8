using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;
using System;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
#if Nishimura_DataLogging
#else
#endif

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
	public class LoggingDataSearcherForTimeInterval
	{
		GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI;

		public LoggingDataSearcherForTimeInterval(GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI)
		{
			this.graphPlotInfoManagerForTI = graphPlotInfoManagerForTI;
		}

		public DateTime GetJumpPositionDateTimeByDateTime(JumpCursorForm.JumpCursorInfoByDateTime info)
		{
			DateTime returnValue = DateTime.MaxValue;
			DateTime cursorDateTime = DateTime.MinValue;

			if (info.CursorKind == JumpCursorForm.JumpCursorKind.Red)
			{
				cursorDateTime = graphPlotInfoManagerForTI.CursorPositionTime;
			}
			else if (info.CursorKind == JumpCursorForm.JumpCursorKind.Blue)
			{
				cursorDateTime = graphPlotInfoManagerForTI.MultiCursorPositionTime;
			}

			// 戻る：状態を保持する検索
			if (info.Direction == JumpCursorForm.JumpDirection.Pre)
			{
				returnValue = GetPreJumpPositionDateTimeByDateTime(cursorDateTime, info);
			}
			// 進む：状態を保持する検索
			else if (info.Direction == JumpCursorForm.JumpDirection.Next)
			{
				returnValue = GetPostJumpPositionDateTimeByDateTime(cursorDateTime, info);
			}

			return returnValue;
		}

		private DateTime GetPreJumpPositionDateTimeByDateTime(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByDateTime info)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			if (cursorDateTime <= infoArray.MinDateTime)
			{
				return cursorDateTime;
			}

			if (cursorDateTime > infoArray.MaxDateTime)
			{
				if (CheckDateTime(infoArray.MaxDateTime, info))
				{
					return infoArray.MaxDateTime;
				}
			}

			int cursorDateTimeIndex = (int)GetArrayIndex(true, cursorDateTime);
			int index = -1;
			for (int i = cursorDateTimeIndex; i >= 0; i--)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (targetDateTime == cursorDateTime)
				{
					continue;
				}

				if (CheckDateTime(targetDateTime, info))
				{
					index = i;
					break;
				}
			}

			for (int i = index; i >= 0; i--)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (CheckDateTime(targetDateTime, info) == false)
				{
					break;
				}
				else
				{
					index = i;
				}
			}

			if (index == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[index];
		}

		private DateTime GetPostJumpPositionDateTimeByDateTime(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByDateTime info)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			if (cursorDateTime >= infoArray.MaxDateTime)
			{
				return cursorDateTime;
			}

			if (cursorDateTime < infoArray.MinDateTime)
			{
				if (CheckDateTime(infoArray.MinDateTime, info))
				{
					return infoArray.MinDateTime;
				}
			}

			int cursorDateTimeIndex = (int)GetArrayIndex(true, cursorDateTime);
			int index = -1;
			if (CheckDateTime(infoArray.GraphPlotInfoMap.Keys[cursorDateTimeIndex], info))
			{
				for (int i = cursorDateTimeIndex; i < infoArray.GraphPlotInfoMap.Count; i++)
				{
					DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
					if (targetDateTime == cursorDateTime)
					{
						continue;
					}

					if (CheckDateTime(targetDateTime, info) == false)
					{
						index = i;
						break;
					}
				}

				if ((index == -1) || (index == cursorDateTimeIndex))
				{
					return cursorDateTime;
				}
			}
			else
			{
				index = cursorDateTimeIndex;
			}

			int findIndex = index;

			for (int i = index; i < infoArray.GraphPlotInfoMap.Count; i++)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (targetDateTime == cursorDateTime)
				{
					continue;
				}

				if (CheckDateTime(targetDateTime, info))
				{
					index = i;
					break;
				}
			}

			if ((index == -1) || (index == findIndex))
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[index];
		}

		private bool CheckDateTime(DateTime targetDateTime, JumpCursorForm.JumpCursorInfoByDateTime info)
		{
			if (info.IsDateEnabled == true)
			{
				if (targetDateTime.Date != info.SelectedDateTime.Date)
				{
					return false;
				}
			}

			if (info.IsHourEnabled == true)
			{
				if (targetDateTime.Hour != info.SelectedDateTime.Hour)
				{
					return false;
				}
			}

			if (info.IsMinuteEnabled == true)
			{
				if (targetDateTime.Minute != info.SelectedDateTime.Minute)
				{
					return false;
				}
			}

			if (info.IsSecondEnabled == true)
			{
				if (targetDateTime.Second != info.SelectedDateTime.Second)
				{
					return false;
				}
			}

			return true;
		}


		public DateTime GetJumpPositionDateTimeByIndex(JumpCursorForm.JumpCursorInfoByIndex info)
		{
			DateTime returnValue = DateTime.MaxValue;
			DateTime cursorDateTime = DateTime.MinValue;
			if (info.CursorKind == JumpCursorForm.JumpCursorKind.Red)
			{
				cursorDateTime = graphPlotInfoManagerForTI.CursorPositionTime;
			}
			else if (info.CursorKind == JumpCursorForm.JumpCursorKind.Blue)
			{
				cursorDateTime = graphPlotInfoManagerForTI.MultiCursorPositionTime;
			}

			// 戻る：状態を保持する検索
			if (info.Direction == JumpCursorForm.JumpDirection.Pre)
			{
				returnValue = GetPreJumpPositionDateTimeByIndex(cursorDateTime, info);
			}
			// 進む：状態を保持する検索
			else if (info.Direction == JumpCursorForm.JumpDirection.Next)
			{
				returnValue = GetPostJumpPositionDateTimeByIndex(cursorDateTime, info);
			}

			return returnValue;
		}

		private DateTime GetPreJumpPositionDateTimeByIndex(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByIndex info)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			if (cursorDateTime <= infoArray.MinDateTime)
			{
				return cursorDateTime;
			}

			int cursorDateTimeIndex = (int)GetArrayIndex(true, cursorDateTime);

			int index = -1;
			for (int i = cursorDateTimeIndex; i >= 0; i--)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				uint dataIndex = infoArray.GetGraphPlotInfo(targetDateTime).DataIndex;
				if (dataIndex == info.SelectedIndex)
				{
					index = i;
					break;
				}
			}

			if (index == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[index];
		}

		private DateTime GetPostJumpPositionDateTimeByIndex(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByIndex info)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			if (cursorDateTime >= infoArray.MaxDateTime)
			{
				return cursorDateTime;
			}

			int cursorDateTimeIndex = (int)GetArrayIndex(false, cursorDateTime);
			int index = -1;

			for (int i = cursorDateTimeIndex; i < infoArray.GraphPlotInfoMap.Count; i++)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				uint dataIndex = infoArray.GetGraphPlotInfo(targetDateTime).DataIndex;
				if (dataIndex == info.SelectedIndex)
				{
					index = i;
					break;
				}
			}

			if (index == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[index];
		}


		public DateTime GetJumpPositionDateTimeByValue(JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting, SignalSetting compareSignalSetting)
		{
			GraphPlotInfoArrayForTimeInterval infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;
			DateTime returnValue = DateTime.MaxValue;
			DateTime cursorDateTime = DateTime.MinValue;

			if (info.CursorKind == JumpCursorForm.JumpCursorKind.Red)
			{
				cursorDateTime = graphPlotInfoManagerForTI.CursorPositionTime;
			}
			else if (info.CursorKind == JumpCursorForm.JumpCursorKind.Blue)
			{
				cursorDateTime = graphPlotInfoManagerForTI.MultiCursorPositionTime;
			}

			returnValue = cursorDateTime;

			try
			{
				// 戻る：状態を保持する検索
				if (info.Direction == JumpCursorForm.JumpDirection.Pre)
				{
					// 戻る場合、終端に来た場合は、マーカー位置を返す
					if (cursorDateTime <= infoArray.MinDateTime)
					{
						return cursorDateTime;
					}
				}
				// 進む：状態を保持する検索
				else if (info.Direction == JumpCursorForm.JumpDirection.Next)
				{
					// 進む場合、終端に来た場合は、マーカー位置を返す
					if (cursorDateTime >= infoArray.MaxDateTime)
					{
						return cursorDateTime;
					}
				}

				switch (info.Type)
				{
					case JumpCursorForm.SearchType.Up:
						if (info.Direction == JumpCursorForm.JumpDirection.Pre)
						{
							returnValue = SearchPreDirectionByValueForSearchTypeUpDown(cursorDateTime, info, signalSetting, true);
						}
						else if (info.Direction == JumpCursorForm.JumpDirection.Next)
						{
							returnValue = SearchPostDirectionByValueForSearchTypeUpDown(cursorDateTime, info, signalSetting, true);
						}
						break;
					case JumpCursorForm.SearchType.Down:
						if (info.Direction == JumpCursorForm.JumpDirection.Pre)
						{
							returnValue = SearchPreDirectionByValueForSearchTypeUpDown(cursorDateTime, info, signalSetting, false);
						}
						else if (info.Direction == JumpCursorForm.JumpDirection.Next)
						{
							returnValue = SearchPostDirectionByValueForSearchTypeUpDown(cursorDateTime, info, signalSetting, false);
						}
						break;
					case JumpCursorForm.SearchType.Comparison:
						if (info.Direction == JumpCursorForm.JumpDirection.Pre)
						{
							returnValue = SearchPreDirectionByValueForSearchTypeComparison(cursorDateTime, info, signalSetting, compareSignalSetting);
						}
						else if (info.Direction == JumpCursorForm.JumpDirection.Next)
						{
							returnValue = SearchPostDirectionByValueForSearchTypeComparison(cursorDateTime, info, signalSetting, compareSignalSetting);
						}
						break;
					case JumpCursorForm.SearchType.Max:
						if (info.Direction == JumpCursorForm.JumpDirection.Pre)
						{
							returnValue = SearchPreDirectionByValueForSearchTypeMax(cursorDateTime, info, signalSetting);
						}
						else if (info.Direction == JumpCursorForm.JumpDirection.Next)
						{
							returnValue = SearchPostDirectionByValueForSearchTypeMax(cursorDateTime, info, signalSetting);
						}
						break;
					case JumpCursorForm.SearchType.Min:
						if (info.Direction == JumpCursorForm.JumpDirection.Pre)
						{
							returnValue = SearchPreDirectionByValueForSearchTypeMin(cursorDateTime, info, signalSetting);
						}
						else if (info.Direction == JumpCursorForm.JumpDirection.Next)
						{
							returnValue = SearchPostDirectionByValueForSearchTypeMin(cursorDateTime, info, signalSetting);
						}
						break;
					case JumpCursorForm.SearchType.Maximal:
						if (info.Direction == JumpCursorForm.JumpDirection.Pre)
						{
							returnValue = SearchPreDirectionByValueForSearchTypeMaximal(cursorDateTime, info, signalSetting);
						}
						else if (info.Direction == JumpCursorForm.JumpDirection.Next)
						{
							returnValue = SearchPostDirectionByValueForSearchTypeMaximal(cursorDateTime, info, signalSetting);
						}
						break;
					case JumpCursorForm.SearchType.Minimal:
						if (info.Direction == JumpCursorForm.JumpDirection.Pre)
						{
							returnValue = SearchPreDirectionByValueForSearchTypeMinimal(cursorDateTime, info, signalSetting);
						}
						else if (info.Direction == JumpCursorForm.JumpDirection.Next)
						{
							returnValue = SearchPostDirectionByValueForSearchTypeMinimal(cursorDateTime, info, signalSetting);
						}
						break;
					case JumpCursorForm.SearchType.Condition:
						if (info.Direction == JumpCursorForm.JumpDirection.Pre)
						{
							returnValue = SearchPreDirectionByValueForSearchTypeCheckCondition(cursorDateTime, info, signalSetting);
						}
						else if (info.Direction == JumpCursorForm.JumpDirection.Next)
						{
							returnValue = SearchPostDirectionByValueForSearchTypeCheckCondition(cursorDateTime, info, signalSetting);
						}
						break;
					default:
						return cursorDateTime;
				}
			}
			catch
			{
				return cursorDateTime;
			}

			return returnValue;
		}

		private DateTime SearchPreDirectionByValueForSearchTypeUpDown(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting, bool isUp)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;
			int index = signalSetting.Config.No;
			uint cursorIndexPre = GetArrayIndex(true, cursorDateTime);
			DateTime cursorDTPre = infoArray.GraphPlotInfoMap.Keys[(int)cursorIndexPre];
			bool value = Convert.ToBoolean(infoArray.GetGraphPlotInfo(cursorDTPre).GetRawValue(index, Define.DATA_TYPE.BIT));

			uint cursorIndexNow = GetArrayIndex(false, cursorDateTime);
			int returnIndex = -1;
			for (int i = (int)cursorIndexNow; i >= 0; i--)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				GraphPlotInfoForTimeInterval graphPlotInfo = infoArray.GetGraphPlotInfo(targetDateTime);
				bool targetDateTimeValue = Convert.ToBoolean(graphPlotInfo.GetRawValue(index, Define.DATA_TYPE.BIT));
				if (value != targetDateTimeValue)
				{
					if (isUp != targetDateTimeValue)
					{
						if (cursorIndexNow != (i + 1))
						{
							returnIndex = i + 1;
							break;
						}
					}
				}

				value = targetDateTimeValue;
			}

			if (returnIndex == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[returnIndex];
		}

		private DateTime SearchPostDirectionByValueForSearchTypeUpDown(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting, bool isUp)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			int index = signalSetting.Config.No;
			uint cursorIndexPre = GetArrayIndex(true, cursorDateTime);
			DateTime cursorDTPre = infoArray.GraphPlotInfoMap.Keys[(int)cursorIndexPre];
			bool? value = null;
			object rawValue = infoArray.GetGraphPlotInfo(cursorDTPre).GetRawValue(index, Define.DATA_TYPE.BIT);
			bool v = false;
			if (rawValue != null && ConvertToBoolean(rawValue, out v))
			{
				value = v;
			}

			uint cursorIndexNow = GetArrayIndex(false, cursorDateTime);
			int returnIndex = -1;
			for (int i = (int)cursorIndexNow; i < infoArray.GraphPlotInfoMap.Count; i++)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				GraphPlotInfoForTimeInterval graphPlotInfo = infoArray.GetGraphPlotInfo(targetDateTime);
				bool? targetDateTimeValue = null;
				object targetRawValue = graphPlotInfo.GetRawValue(index, Define.DATA_TYPE.BIT);
				bool tdv = false;
				if (targetRawValue != null && ConvertToBoolean(targetRawValue, out tdv))
				{
					targetDateTimeValue = tdv;
				}
				if (value.HasValue && targetDateTimeValue.HasValue)
				{
					if (value.Value != targetDateTimeValue.Value)
					{
						if (isUp == targetDateTimeValue.Value)
						{
							returnIndex = i;
							break;
						}
					}
				}

				value = targetDateTimeValue;
			}

			if (returnIndex == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[returnIndex];
		}

		private bool ConvertToBoolean(object value, out bool result)
		{
			result = false;
			try
			{
				result = Convert.ToBoolean(value);
				return true;
			}
			catch
			{
				result = false;
				return false;
			}
		}

		private DateTime SearchPreDirectionByValueForSearchTypeComparison(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting, SignalSetting compareSignalSetting)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			uint cursorIndex = GetArrayIndex(true, cursorDateTime);
			int returnIndex = -1;

			for (int i = (int)cursorIndex; i >= 0; i--)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, compareSignalSetting) == false)
				{
					continue;
				}

				if ((signalSetting.Config.DataType == Define.DATA_TYPE.BIT) &&
					(compareSignalSetting.Config.DataType == Define.DATA_TYPE.BIT))
				{
					if (CompareBit(info.CompSymbol, targetDateTime, signalSetting, compareSignalSetting) == false)
					{
						continue;
					}

					returnIndex = i;
					break;
				}
				else
				{
					if (CompareWord(info.CompSymbol, targetDateTime, signalSetting, compareSignalSetting))
					{
						returnIndex = i;
						break;
					}
				}
			}

			if (returnIndex == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[returnIndex];
		}

		private DateTime SearchPostDirectionByValueForSearchTypeComparison(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting, SignalSetting compareSignalSetting)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			uint cursorIndex = GetArrayIndex(false, cursorDateTime);
			int returnIndex = -1;

			for (int i = (int)cursorIndex; i < infoArray.GraphPlotInfoMap.Count; i++)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, compareSignalSetting) == false)
				{
					continue;
				}

				if ((signalSetting.Config.DataType == Define.DATA_TYPE.BIT) &&
					(compareSignalSetting.Config.DataType == Define.DATA_TYPE.BIT))
				{
					if (CompareBit(info.CompSymbol, targetDateTime, signalSetting, compareSignalSetting) == false)
					{
						continue;
					}

					returnIndex = i;
					break;
				}
				else
				{
					if (CompareWord(info.CompSymbol, targetDateTime, signalSetting, compareSignalSetting))
					{
						returnIndex = i;
						break;
					}
				}
			}

			if (returnIndex == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[returnIndex];
		}

		private bool CompareBit(JumpCursorForm.ComparisonSymbol symbol, DateTime dateTime, SignalSetting leftSignalSetting, SignalSetting rightSignalSetting)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			var leftInfo = infoArray.GetGraphPlotInfo(dateTime);
			var rightInfo = infoArray.GetGraphPlotInfo(dateTime);
			var leftValue = leftInfo.GetRawValue(leftSignalSetting.Config.No, leftSignalSetting.Config.DataType);

			if ((leftSignalSetting.Config.DataType != Define.DATA_TYPE.FLOAT) && (leftSignalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE))
			{
				if (leftValue != null)
				{
					if (leftValue.ToString() == 'N'.ToString())
					{
						return false;
					}
				}
			}

			var rightValue = rightInfo.GetRawValue(rightSignalSetting.Config.No, rightSignalSetting.Config.DataType);
			if ((rightSignalSetting.Config.DataType != Define.DATA_TYPE.FLOAT) && (rightSignalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE))
			{
				if (rightValue != null)
				{
					if (rightValue.ToString() == 'N'.ToString())
					{
						return false;
					}
				}
			}

			bool leftCompareValue = Convert.ToBoolean(leftValue);
			bool rightCompareValue = Convert.ToBoolean(rightValue);
			switch (symbol)
			{
				case JumpCursorForm.ComparisonSymbol.Equal:
					if (leftCompareValue == rightCompareValue)
					{
						return true;
					}
					break;
				case JumpCursorForm.ComparisonSymbol.NotEqual:
					if (leftCompareValue != rightCompareValue)
					{
						return true;
					}
					break;
			}

			return false;
		}

		private bool CompareWord(JumpCursorForm.ComparisonSymbol symbol, DateTime dateTime, SignalSetting leftSignalSetting, SignalSetting rightSignalSetting)
		{
			bool isSmall = false;
			bool isEqual = false;

			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			var leftValue = new GraphValue();
			var rightValue = new GraphValue();

			var leftInfo = infoArray.GetGraphPlotInfo(dateTime);
			var rightInfo = infoArray.GetGraphPlotInfo(dateTime);

			var leftTemp = leftInfo.GetRawValue(leftSignalSetting.Config.No, leftSignalSetting.Config.DataType);
			if ((leftSignalSetting.Config.DataType != Define.DATA_TYPE.FLOAT) && (leftSignalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE))
			{
				if (leftTemp != null)
				{
					if (leftTemp.ToString() == 'N'.ToString())
					{
						return false;
					}
				}
			}

			var rightTemp = rightInfo.GetRawValue(rightSignalSetting.Config.No, rightSignalSetting.Config.DataType);
			if ((rightSignalSetting.Config.DataType != Define.DATA_TYPE.FLOAT) && (rightSignalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE))
			{
				if (rightTemp != null)
				{
					if (rightTemp.ToString() == 'N'.ToString())
					{
						return false;
					}
				}
			}

			leftValue.Set(leftTemp);
			rightValue.Set(rightTemp);


			if (leftValue < rightValue)
				isSmall = true;
			else if (leftValue.Equals(rightValue))
				isEqual = true;

			switch (symbol)
			{
				case JumpCursorForm.ComparisonSymbol.Equal:
					if (isEqual == true)
					{
						return true;
					}
					break;
				case JumpCursorForm.ComparisonSymbol.NotEqual:
					if (isEqual == false)
					{
						return true;
					}
					break;
				case JumpCursorForm.ComparisonSymbol.Small:
					if (isSmall == true)
					{
						return true;
					}
					break;
				case JumpCursorForm.ComparisonSymbol.SmallEqual:
					if (isSmall == true || isEqual == true)
					{
						return true;
					}
					break;
				case JumpCursorForm.ComparisonSymbol.Large:
					if (isSmall == false && isEqual == false)
					{
						return true;
					}
					break;
				case JumpCursorForm.ComparisonSymbol.LargeEqual:
					if (isSmall == false || isEqual == true)
					{
						return true;
					}
					break;
			}
			return false;
		}

		private DateTime SearchPreDirectionByValueForSearchTypeMax(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			var maxValue = GetMaxValue(signalSetting);

			if (maxValue == null)
			{
				return cursorDateTime;
			}

			uint cursorIndexNow = GetArrayIndex(true, cursorDateTime);
			int returnIndex = -1;
			for (int i = (int)cursorIndexNow; i >= 0; i--)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				if (CheckMax(targetDateTime, signalSetting, maxValue))
				{
					returnIndex = i;
					break;
				}
			}

			if (returnIndex == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[returnIndex];
		}

		private DateTime SearchPostDirectionByValueForSearchTypeMax(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			var maxValue = GetMaxValue(signalSetting);

			if (maxValue == null)
			{
				return cursorDateTime;
			}

			uint cursorIndexNow = GetArrayIndex(false, cursorDateTime);
			int returnIndex = -1;
			for (int i = (int)cursorIndexNow; i < infoArray.GraphPlotInfoMap.Count; i++)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				if (CheckMax(targetDateTime, signalSetting, maxValue))
				{
					returnIndex = i;
					break;
				}
			}

			if (returnIndex == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[returnIndex];
		}

		private GraphValue GetMaxValue(SignalSetting signalSetting)
		{
			GraphValue maxValue = null;

			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;
			GraphValue value = new GraphValue();
			for (int i = 0; i < infoArray.GraphPlotInfoMap.Count; i++)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				GraphPlotInfoForTimeInterval graphPlotInfo = infoArray.GetGraphPlotInfo(targetDateTime);

				var signalValueTemp = graphPlotInfo.GetRawValue(signalSetting.Config.No, signalSetting.Config.DataType);

				if ((signalSetting.Config.DataType != Define.DATA_TYPE.FLOAT) && (signalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE))
				{
					if (signalValueTemp != null)
					{
						if (signalValueTemp.ToString() == 'N'.ToString())
						{
							continue;
						}
					}
				}
				value.Set(signalValueTemp);

				if (maxValue == null || value > maxValue)
					maxValue = (GraphValue)value.Clone();
			}

			return maxValue;
		}

		private bool CheckMax(DateTime dateTime, SignalSetting signalSetting, GraphValue maxValue)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;
			var targetInfo = infoArray.GetGraphPlotInfo(dateTime);

			GraphValue targetValue = new GraphValue();
			var tartgetSignalValueTemp = targetInfo.GetRawValue(signalSetting.Config.No, signalSetting.Config.DataType);

			if ((signalSetting.Config.DataType != Define.DATA_TYPE.FLOAT) && (signalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE))
			{
				if (tartgetSignalValueTemp != null)
				{
					if (tartgetSignalValueTemp.ToString() == 'N'.ToString())
					{
						return false;
					}
				}
			}
			targetValue.Set(tartgetSignalValueTemp);

			if (targetValue.Equals(maxValue))
			{
				return true;
			}

			return false;
		}

		private DateTime SearchPreDirectionByValueForSearchTypeMin(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			var minValue = GetMinValue(signalSetting);

			if (minValue == null)
			{
				return cursorDateTime;
			}

			uint cursorIndexNow = GetArrayIndex(true, cursorDateTime);
			int returnIndex = -1;
			for (int i = (int)cursorIndexNow; i >= 0; i--)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				if (CheckMin(targetDateTime, signalSetting, minValue))
				{
					returnIndex = i;
					break;
				}
			}

			if (returnIndex == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[returnIndex];
		}

		private DateTime SearchPostDirectionByValueForSearchTypeMin(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			var minValue = GetMinValue(signalSetting);

			if (minValue == null)
			{
				return cursorDateTime;
			}

			uint cursorIndexNow = GetArrayIndex(false, cursorDateTime);
			int returnIndex = -1;
			for (int i = (int)cursorIndexNow; i < infoArray.GraphPlotInfoMap.Count; i++)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				if (CheckMin(targetDateTime, signalSetting, minValue))
				{
					returnIndex = i;
					break;
				}
			}

			if (returnIndex == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[returnIndex];
		}

		private GraphValue GetMinValue(SignalSetting signalSetting)
		{
			GraphValue minValue = null;

			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;
			GraphValue value = new GraphValue();
			for (int i = 0; i < infoArray.GraphPlotInfoMap.Count; i++)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				GraphPlotInfoForTimeInterval graphPlotInfo = infoArray.GetGraphPlotInfo(targetDateTime);

				var signalValueTemp = graphPlotInfo.GetRawValue(signalSetting.Config.No, signalSetting.Config.DataType);

				if ((signalSetting.Config.DataType != Define.DATA_TYPE.FLOAT) && (signalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE))
				{
					if (signalValueTemp != null)
					{
						if (signalValueTemp.ToString() == 'N'.ToString())
						{
							continue;
						}
					}
				}

				value.Set(signalValueTemp);

				if (minValue == null || value < minValue)
					minValue = (GraphValue)value.Clone();
			}

			return minValue;
		}

		private bool CheckMin(DateTime dateTime, SignalSetting signalSetting, GraphValue minValue)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;
			var targetInfo = infoArray.GetGraphPlotInfo(dateTime);

			GraphValue targetValue = new GraphValue();
			var tartgetSignalValueTemp = targetInfo.GetRawValue(signalSetting.Config.No, signalSetting.Config.DataType);

			if ((signalSetting.Config.DataType != Define.DATA_TYPE.FLOAT) && (signalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE))
			{
				if (tartgetSignalValueTemp != null)
				{
					if (tartgetSignalValueTemp.ToString() == 'N'.ToString())
					{
						return false;
					}
				}
			}

			targetValue.Set(tartgetSignalValueTemp);

			if (targetValue.Equals(minValue))
			{
				return true;
			}

			return false;
		}

		private DateTime SearchPreDirectionByValueForSearchTypeMaximal(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			uint cursorIndex = GetArrayIndex(false, cursorDateTime);
			int returnIndex = -1;

			int preValueIndex = -1;
			bool isBit = false;

			for (int i = (int)cursorIndex; i >= 0; i--)
			{
				if (i == 0)
				{
					continue;
				}

				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				if (preValueIndex != -1)
				{
					DateTime preTargetDateTime = infoArray.GraphPlotInfoMap.Keys[preValueIndex];

					if (CheckMaximal(targetDateTime, preTargetDateTime, signalSetting, ref isBit) &&
						(preTargetDateTime < cursorDateTime))
					{
						returnIndex = preValueIndex;
						break;
					}
				}
				else
				{
					if (i != infoArray.GraphPlotInfoMap.Keys.Count - 1)
					{
						DateTime sufTargetDateTime = infoArray.GraphPlotInfoMap.Keys[i + 1];
						CheckMaximal(targetDateTime, sufTargetDateTime, signalSetting, ref isBit);
					}
				}

				preValueIndex = i;
			}

			if (returnIndex == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[returnIndex];
		}

		private DateTime SearchPostDirectionByValueForSearchTypeMaximal(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			uint cursorIndex = GetArrayIndex(false, cursorDateTime);
			int returnIndex = -1;

			int preValueIndex = -1;
			bool isBit = false;

			for (int i = (int)cursorIndex; i < infoArray.GraphPlotInfoMap.Count; i++)
			{
				if (i == 0)
				{
					continue;
				}

				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				if (preValueIndex != -1)
				{
					DateTime preTargetDateTime = infoArray.GraphPlotInfoMap.Keys[preValueIndex];

					if (CheckMaximal(targetDateTime, preTargetDateTime, signalSetting, ref isBit))
					{
						returnIndex = preValueIndex;
						break;
					}
				}
				else
				{
					DateTime sufTargetDateTime = infoArray.GraphPlotInfoMap.Keys[i - 1];
					CheckMaximal(targetDateTime, sufTargetDateTime, signalSetting, ref isBit);
				}

				preValueIndex = i;
			}

			if (returnIndex == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[returnIndex];
		}

		private bool CheckMaximal(DateTime currentDateTime, DateTime preDateTime, SignalSetting signalSetting, ref bool isBit)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;
			var currentinfo = infoArray.GetGraphPlotInfo(currentDateTime);
			GraphValue currentValue = new GraphValue();
			var currentSignalValueTemp = currentinfo.GetRawValue(signalSetting.Config.No, signalSetting.Config.DataType);

			if ((signalSetting.Config.DataType != Define.DATA_TYPE.FLOAT) && (signalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE))
			{
				if (currentSignalValueTemp != null)
				{
					if (currentSignalValueTemp.ToString() == 'N'.ToString())
					{
						return false;
					}
				}
			}
			currentValue.Set(currentSignalValueTemp);

			var preinfo = infoArray.GetGraphPlotInfo(preDateTime);
			GraphValue preValue = new GraphValue();
			var preSignalValueTemp = preinfo.GetRawValue(signalSetting.Config.No, signalSetting.Config.DataType);

			if ((signalSetting.Config.DataType != Define.DATA_TYPE.FLOAT) && (signalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE))
			{
				if (preSignalValueTemp != null)
				{
					if (preSignalValueTemp.ToString() == 'N'.ToString())
					{
						return false;
					}
				}
			}
			preValue.Set(preSignalValueTemp);

			if (isBit == true && preValue > currentValue)
			{
				isBit = false;
				return true;
			}
			else if (preValue < currentValue)
			{
				isBit = true;
			}
			else
			{
				isBit = false;
			}


			return false;
		}

		private DateTime SearchPreDirectionByValueForSearchTypeMinimal(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			uint cursorIndex = GetArrayIndex(false, cursorDateTime);
			int returnIndex = -1;

			int preValueIndex = -1;
			bool isBit = false;

			for (int i = (int)cursorIndex; i >= 0; i--)
			{
				if (i == 0)
				{
					continue;
				}

				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				if (preValueIndex != -1)
				{
					DateTime preTargetDateTime = infoArray.GraphPlotInfoMap.Keys[preValueIndex];

					if (CheckMinimal(targetDateTime, preTargetDateTime, signalSetting, ref isBit) &&
						(preTargetDateTime < cursorDateTime))
					{
						returnIndex = preValueIndex;
						break;
					}
				}
				else
				{
					if (i != infoArray.GraphPlotInfoMap.Keys.Count - 1)
					{
						DateTime sufTargetDateTime = infoArray.GraphPlotInfoMap.Keys[i + 1];
						CheckMinimal(targetDateTime, sufTargetDateTime, signalSetting, ref isBit);
					}
				}

				preValueIndex = i;
			}

			if (returnIndex == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[returnIndex];
		}

		private DateTime SearchPostDirectionByValueForSearchTypeMinimal(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			uint cursorIndex = GetArrayIndex(false, cursorDateTime);
			int returnIndex = -1;

			int preValueIndex = -1;
			bool isBit = false;

			for (int i = (int)cursorIndex; i < infoArray.GraphPlotInfoMap.Count; i++)
			{
				if (i == 0)
				{
					continue;
				}

				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				if (preValueIndex != -1)
				{
					DateTime preTargetDateTime = infoArray.GraphPlotInfoMap.Keys[preValueIndex];

					if (CheckMinimal(targetDateTime, preTargetDateTime, signalSetting, ref isBit))
					{
						returnIndex = preValueIndex;
						break;
					}
				}
				else
				{
					DateTime sufTargetDateTime = infoArray.GraphPlotInfoMap.Keys[i - 1];
					CheckMinimal(targetDateTime, sufTargetDateTime, signalSetting, ref isBit);
				}

				preValueIndex = i;
			}

			if (returnIndex == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[returnIndex];
		}

		private bool CheckMinimal(DateTime currentDateTime, DateTime preDateTime, SignalSetting signalSetting, ref bool isBit)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;
			var currentinfo = infoArray.GetGraphPlotInfo(currentDateTime);
			GraphValue currentValue = new GraphValue();
			var currentSignalValueTemp = currentinfo.GetRawValue(signalSetting.Config.No, signalSetting.Config.DataType);

			if ((signalSetting.Config.DataType != Define.DATA_TYPE.FLOAT) && (signalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE))
			{
				if (currentSignalValueTemp != null)
				{
					if (currentSignalValueTemp.ToString() == 'N'.ToString())
					{
						return false;
					}
				}
			}
			currentValue.Set(currentSignalValueTemp);

			var preinfo = infoArray.GetGraphPlotInfo(preDateTime);
			GraphValue preValue = new GraphValue();
			var preSignalValueTemp = preinfo.GetRawValue(signalSetting.Config.No, signalSetting.Config.DataType);

			if ((signalSetting.Config.DataType != Define.DATA_TYPE.FLOAT) && (signalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE))
			{
				if (preSignalValueTemp != null)
				{
					if (preSignalValueTemp.ToString() == 'N'.ToString())
					{
						return false;
					}
				}
			}
			preValue.Set(preSignalValueTemp);


			if (isBit == true && preValue < currentValue)
			{
				isBit = false;
				return true;
			}
			else if (preValue > currentValue)
			{
				isBit = true;
			}
			else
			{
				isBit = false;
			}

			return false;
		}

		private DateTime SearchPreDirectionByValueForSearchTypeCheckCondition(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			uint cursorIndex = GetArrayIndex(true, cursorDateTime);
			int returnIndex = -1;

			for (int i = (int)cursorIndex; i >= 0; i--)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				if (CheckCondition(targetDateTime, signalSetting, info) == false)
				{
					continue;
				}

				returnIndex = i;
				break;
			}

			if (returnIndex == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[returnIndex];
		}

		private DateTime SearchPostDirectionByValueForSearchTypeCheckCondition(DateTime cursorDateTime, JumpCursorForm.JumpCursorInfoByValue info, SignalSetting signalSetting)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			uint cursorIndex = GetArrayIndex(false, cursorDateTime);
			int returnIndex = -1;

			for (int i = (int)cursorIndex; i < infoArray.GraphPlotInfoMap.Count; i++)
			{
				DateTime targetDateTime = infoArray.GraphPlotInfoMap.Keys[i];
				if (cursorDateTime == targetDateTime)
				{
					continue;
				}

				if (CheckStatus(targetDateTime, signalSetting) == false)
				{
					continue;
				}

				if (CheckCondition(targetDateTime, signalSetting, info) == false)
				{
					continue;
				}

				returnIndex = i;
				break;
			}

			if (returnIndex == -1)
			{
				return cursorDateTime;
			}

			return infoArray.GraphPlotInfoMap.Keys[returnIndex];
		}

		private bool CheckCondition(DateTime targetDateTime, SignalSetting signalSetting, JumpCursorForm.JumpCursorInfoByValue info)
		{
			if (info.LeftSymbol != JumpCursorForm.ConditionSymbol.None)
			{
				if (CheckConditionLeft(targetDateTime, signalSetting, info) == false)
				{
					return false;
				}
			}

			if (info.RightSymbol != JumpCursorForm.ConditionSymbol.None)
			{
				if (CheckConditionRight(targetDateTime, signalSetting, info) == false)
				{
					return false;
				}
			}

			return true;
		}

		private bool CheckConditionLeft(DateTime targetDateTime, SignalSetting signalSetting, JumpCursorForm.JumpCursorInfoByValue info)
		{
			bool isSmall = false;
			bool isEqual = false;

			JumpCursorForm.ConditionSymbol symbol = info.LeftSymbol;

			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			var info1 = infoArray.GetGraphPlotInfo(targetDateTime);

			GraphValue value1 = new GraphValue();
			var signalValue1Temp = info1.GetRawValue(signalSetting.Config.No, signalSetting.Config.DataType);

			if ((signalSetting.Config.DataType != Define.DATA_TYPE.FLOAT) && (signalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE))
			{
				if (signalValue1Temp != null)
				{
					if (signalValue1Temp.ToString() == 'N'.ToString())
					{
						return false;
					}
				}
			}

			value1.Set(signalValue1Temp);

			GraphValue value2 = new GraphValue();
			var signalValue2Temp = GetValue(signalSetting.Config.DataType, info.LeftValue);
			value2.Set(signalValue2Temp);

			if (value2 < value1)
				isSmall = true;
			else if (value2.Equals(value1))
				isEqual = true;

			return CheckApprovalSymbol(isSmall, isEqual, symbol);
		}

		private bool CheckConditionRight(DateTime targetDateTime, SignalSetting signalSetting, JumpCursorForm.JumpCursorInfoByValue info)
		{
			bool isSmall = false;
			bool isEqual = false;

			JumpCursorForm.ConditionSymbol symbol = info.RightSymbol;

			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			var info1 = infoArray.GetGraphPlotInfo(targetDateTime);

			GraphValue value1 = new GraphValue();
			var signalValue1Temp = info1.GetRawValue(signalSetting.Config.No, signalSetting.Config.DataType);

			if ((signalSetting.Config.DataType != Define.DATA_TYPE.FLOAT) && (signalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE))
			{
				if (signalValue1Temp != null)
				{
					if (signalValue1Temp.ToString() == 'N'.ToString())
					{
						return false;
					}
				}
			}

			value1.Set(signalValue1Temp);

			GraphValue value2 = new GraphValue();
			var signalValue2Temp = GetValue(signalSetting.Config.DataType, info.RightValue);
			value2.Set(signalValue2Temp);

			if (value1 < value2)
				isSmall = true;
			else if (value1.Equals(value2))
				isEqual = true;

			return CheckApprovalSymbol(isSmall, isEqual, symbol);
		}

		private bool CheckApprovalSymbol(bool small, bool equal, JumpCursorForm.ConditionSymbol symbol)
		{
			bool returnValue = false;
			switch (symbol)
			{
				case JumpCursorForm.ConditionSymbol.Equal:
					if (equal == true)
					{
						returnValue = true;
					}
					break;
				case JumpCursorForm.ConditionSymbol.NotEqual:
					if (equal == false)
					{
						returnValue = true;
					}
					break;
				case JumpCursorForm.ConditionSymbol.Large:
					if (small == true)
					{
						returnValue = true;
					}
					break;
				case JumpCursorForm.ConditionSymbol.LargeEqual:
					if (small == true || equal == true)
					{
						returnValue = true;
					}
					break;
			}

			return returnValue;
		}

		private bool CheckStatus(DateTime dateTime, SignalSetting signalSetting)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;
			DATA_STATUS dataStatus = infoArray.GetGraphPlotInfo(dateTime).GetStatus(signalSetting.Config.No);
			return dataStatus == DATA_STATUS.NG ? false : true;
		}

		private object GetValue(Define.DATA_TYPE type, string value)
		{
			object returnValue = null;
			
			if (value == null)
				return null;

			switch (type)
			{
				case Define.DATA_TYPE.SHORT:
					returnValue = Int16.Parse(value);
					break;
				case Define.DATA_TYPE.USHORT:
				case Define.DATA_TYPE.BCD16:
					returnValue = UInt16.Parse(value);
					break;
				case Define.DATA_TYPE.LONG:
					returnValue = Int32.Parse(value);
					break;
				case Define.DATA_TYPE.ULONG:
				case Define.DATA_TYPE.BCD32:
					returnValue = UInt32.Parse(value);
					break;
				case Define.DATA_TYPE.FLOAT:
					returnValue = (float)GalleRex.Elvivia.SW1DNN_VIEWER.Common.NumberFormatConverter.SingleParse(value);
					break;
				case Define.DATA_TYPE.DOUBLE:
					returnValue = (double)GalleRex.Elvivia.SW1DNN_VIEWER.Common.NumberFormatConverter.DoubleParse(value);
					break;
				default:
					returnValue = null;
					break;
			}

			return returnValue;
		}

		public uint GetArrayIndex(bool isPre, DateTime dateTime)
		{
			var infoArray = graphPlotInfoManagerForTI.GraphPlotInfoArrayExceptInvaridDateTime;

			if (infoArray.GraphPlotInfoMap.ContainsKey(dateTime))
			{
				return (uint)infoArray.GraphPlotInfoMap.IndexOfKey(dateTime);
			}
			else
			{
				if (dateTime > infoArray.MaxDateTime)
				{
					return (uint)infoArray.GraphPlotInfoMap.IndexOfKey(infoArray.MaxDateTime);
				}
				else if (dateTime < infoArray.MinDateTime)
				{
					return (uint)infoArray.GraphPlotInfoMap.IndexOfKey(infoArray.MinDateTime);
				}
				else
				{
					DateTime predateTime = DateTime.MaxValue;
					DateTime postdateTime = DateTime.MinValue;

					infoArray.SearchPreAndPostDateTime(ref predateTime, ref postdateTime, dateTime);

					if (isPre)
					{
						return (uint)infoArray.GraphPlotInfoMap.IndexOfKey(predateTime);
					}
					else
					{
						return (uint)infoArray.GraphPlotInfoMap.IndexOfKey(postdateTime);
					}
				}
			}
		}
	}

}
