/*
 * Iterates an evaporation heat balance in place on one 1-based array. It adjusts Value[14] by
 * bisection until the computed Value[8] comes within 0.1 of the target in Value[4]. The
 * percentages in slots 7, 13, 19 and 25 are divided by 100 for the calculation and multiplied back
 * before the same array is returned.
 */
using System;

namespace EvaporationModel
{
    internal class EvaporationSolver
    {

        public static double[] SimulateEvaporation(double[] Value, double lDifValue)
        {
            double[] Result = new double[5];
            double dblWY = 0;
            // T2 and dblWY carry the bisection state between BisectionStep calls; T2 starts at
            // three times the target.
            double T2 = Value[4] * 3;
            Value[7] = Value[7] / 100;//a1change 
            Value[13] = Value[13] / 100;//a2change
            Value[19] = Value[19] / 100;//a3change
            Value[25] = Value[25] / 100;//a4change
            Result[1] = EvaporatorTools.EvaporatorFormulas.LatentHeat(Value[15]);       //H1
            Result[2] = EvaporatorTools.EvaporatorFormulas.LatentHeat(Value[17]); //H1Dash（表蒸気のエンタルピー）
            // Value[24] takes Value[17] inside the loop, so H4 is the enthalpy at Value[17].
            Result[3] = EvaporatorTools.EvaporatorFormulas.LatentHeat(Value[17]); //H4（棚段蒸気のエンタルピー）
            // At most 30 outer rounds. If the gap is still 0.1 or more after the last round, the
            // loop ends and the last values are kept.
            for (int i = 0; i < 30; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Value[6] = Math.Round(Value[8] * (Value[9] - Value[5]) * 4.183 * Value[7] / Value[1] / Value[3] + Value[2], 2);
                    if (Value[11] == Value[15])
                    {
                        Value[11] = Value[15];
                    }
                    else
                    {
                        Value[11] = Value[6] + lDifValue; //a12
                    }
                    Value[12] = Math.Round(Value[14] * (Value[15] - Value[11]) * 4.183 * Value[13] / Value[1] / Value[3] + Value[6], 2);
                    Value[16] = Math.Round((Value[14] * Result[1] * Value[19] - Value[1] * Value[3] * (Value[17] + Value[18] - Value[12]) / 4.183) / Result[2], 3);
                    Value[10] = Value[14];
                    Value[23] = Value[16];
                    Value[24] = Value[17];
                    Value[27] = Value[17] + Value[18];
                    Value[28] = Math.Round(Value[23] * Result[3] * Value[25] / (Value[30] - Value[29]), 0);
                    // Feeding Value[16] and Value[17] back into Value[8] and Value[9] makes each
                    // of the 3 inner passes start from the previous pass.
                    Value[8] = Value[16];
                    Value[9] = Math.Round(Value[17], 2);


                }
                if (Value[4] - Value[8] >= 0.1 || Value[4] - Value[8] <= -0.1)
                {
                    EvaporatorTools.EvaporatorFormulas.BisectionStep(ref Value[14], ref dblWY, ref T2, Value[8], Value[4]);
                }
                else
                {
                    break;
                }

            }
            // Rounding to whole numbers happens only after the loop, so the iterations keep their
            // decimals.
            Value[8] = Math.Round(Value[8], 0);
            Value[10] = Math.Round(Value[10], 0);
            Value[14] = Math.Round(Value[14], 0);
            Value[16] = Math.Round(Value[16], 0);
            Value[23] = Math.Round(Value[23], 0);
            Value[7] = Value[7] * 100;//a1change 
            Value[13] = Value[13] * 100;//a2change
            Value[19] = Value[19] * 100;//a3change
            Value[25] = Value[25] * 100;//a4change

            return Value;
        }
    }
}
