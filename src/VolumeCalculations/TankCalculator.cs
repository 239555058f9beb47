/*
 * Picks a length step from calc slot 5 and, in CalculateTankVolume, combines it with slots 4 and 5
 * into a rounded volume in slot 8. SelectShellLength writes only the length step into slot 6.
 * LookupRowByValue works on a string array instead: it reads slot 2 and fills slots 1 and 3 to 5
 * from the first database row whose range holds that value. Each routine catches exceptions and
 * reports them as a failed Results.
 */
using Evaporate.Entity;
using System;
using System.Windows;

namespace VolumeCalculations
{
	/// <summary>
	/// 冷凝器浮点数计算
	/// </summary>
	class TankCalculator
	{
		#region 冷凝风机叶轮直径和转速的计算

		/// <summary>
		/// 冷凝器最大体积  立方米 计算
		/// </summary>
		/// <param name="DblCalcData">计算数据项目数组</param>
		/// <returns></returns>
		public static Results CalculateTankVolume(double[] DblCalcData)
		{
			Results _Results = new Results();

			try
			{
				// This table is repeated in SelectShellLength, so both must change together.
				// The bounds are inclusive, so 1000 gives 3000 and 1000.1 gives 3500.
				if (DblCalcData[5] <= 1000)
					DblCalcData[6] = 3000;
				else if (DblCalcData[5] <= 1400)
					DblCalcData[6] = 3500;
				else if (DblCalcData[5] <= 1700)
					DblCalcData[6] = 4500;
				else if (DblCalcData[5] <= 2100)
					DblCalcData[6] = 5500;
				else if (DblCalcData[5] <= 2600)
					DblCalcData[6] = 6000;
				else if (DblCalcData[5] <= 3200)
					DblCalcData[6] = 6500;
				else if (DblCalcData[5] <= 3800)
					DblCalcData[6] = 7000;
				else if (DblCalcData[5] <= 4700)
					DblCalcData[6] = 8000;
				else if (DblCalcData[5] <= 5500)
					DblCalcData[6] = 9000;
				else
					DblCalcData[6] = 10000;

				// Slot 6 must be set first, because this sum uses it. With slot 5 = 1000, slot 6 =
				// 3000 and slot 4 = 0: 0.7854·1000²·3000 ≈ 2.356e9, plus 0.7854·1000³/6 ≈ 1.309e8,
				// gives ≈ 2.487e9. Dividing by 10⁹ and rounding gives 2.5. A nonzero slot 4
				// subtracts its cubed term.
				DblCalcData[8] = Math.Round((0.7853981633974483 * DblCalcData[5] * DblCalcData[5] * DblCalcData[6] + 0.7853981633974483 * DblCalcData[5] * DblCalcData[5] * DblCalcData[5] / 6 - 0.7853981633974483 * DblCalcData[4] * DblCalcData[4] * DblCalcData[4] * Math.Sqrt(3) / 6) / 1000000000, 1);

				_Results.Success = true;
				_Results.Message = StringTable.StringTable.GetString(41148);
			}
			catch (Exception ex)
			{
				_Results.Success = false;
				_Results.Message = StringTable.StringTable.GetString(48578) + ex.Message;
			}
			return _Results;
		}

		/// <summary>
		/// 按直径选取筒体长度
		/// </summary>
		/// <param name="DblCalcData">计算数据项目数组</param>
		/// <returns></returns>
		public static Results SelectShellLength(double[] DblCalcData)
		{
			// Writes only slot 6, using the same table as CalculateTankVolume, and leaves slot 8
			// alone.
			Results _Results = new Results();

			try
			{
				if (DblCalcData[5] <= 1000)
					DblCalcData[6] = 3000;
				else if (DblCalcData[5] <= 1400)
					DblCalcData[6] = 3500;
				else if (DblCalcData[5] <= 1700)
					DblCalcData[6] = 4500;
				else if (DblCalcData[5] <= 2100)
					DblCalcData[6] = 5500;
				else if (DblCalcData[5] <= 2600)
					DblCalcData[6] = 6000;
				else if (DblCalcData[5] <= 3200)
					DblCalcData[6] = 6500;
				else if (DblCalcData[5] <= 3800)
					DblCalcData[6] = 7000;
				else if (DblCalcData[5] <= 4700)
					DblCalcData[6] = 8000;
				else if (DblCalcData[5] <= 5500)
					DblCalcData[6] = 9000;
				else
					DblCalcData[6] = 10000;

				_Results.Success = true;
				_Results.Message = StringTable.StringTable.GetString(41148);
			}
			catch (Exception ex)
			{
				_Results.Success = false;
				_Results.Message = StringTable.StringTable.GetString(48664) + ex.Message;
			}
			return _Results;
		}

		/// <summary>
		/// 按数值查询所在区间的数据行
		/// </summary>
		/// <param name="DblCalcData">计算数据项目数组</param>
		/// <returns></returns>
		public static Results LookupRowByValue(string[] DblCalcData)
		{
			Results _Results = new Results();

			try
			{
				string sql = StringTable.StringTable.GetString(48750);

				DataAccess.MySqlDatabase cs = new DataAccess.MySqlDatabase("");
				System.Data.DataTable dt = cs.QueryTable(sql, out _);

				double du = Convert.ToDouble(DblCalcData[2]);
				double HigMax;
				double LowMin;

				string SumProd;
				string Key;
				foreach (System.Data.DataRow Rows in dt.Rows)
				{
					HigMax = Convert.ToDouble(Rows[StringTable.StringTable.GetString(48770)]);
					LowMin = Convert.ToDouble(Rows[StringTable.StringTable.GetString(48794)]);
					// These resets run for every row before the range test. So if the table has
					// rows but none matches, slots 1 and 3 to 5 end up reset; with no rows they
					// keep their incoming values.
					DblCalcData[1] = StringTable.StringTable.GetString(10588);
					DblCalcData[3] = "";
					DblCalcData[4] = "";
					DblCalcData[5] = "";
					if (du >= LowMin && du <= HigMax)
					{
						SumProd = Rows[StringTable.StringTable.GetString(48818)].ToString();
						Key = Rows[StringTable.StringTable.GetString(48832)].ToString();
						DblCalcData[3] += SumProd;
						DblCalcData[4] += Key;
						DblCalcData[5] += StringTable.StringTable.GetString(48848) + SumProd + StringTable.StringTable.GetString(48858) + Key + StringTable.StringTable.GetString(48872);
						_Results.Success = true;
						// This early return sets Success but does not assign Message, unlike the
						// no-match path below.
						return _Results;
					}
				}
				_Results.Success = true;
				_Results.Message = StringTable.StringTable.GetString(41148);
			}
			catch (Exception ex)
			{
				_Results.Success = false;
				_Results.Message = StringTable.StringTable.GetString(48880) + ex.Message;
			}
			return _Results;
		}
		#endregion
	}
}
