/*
 * Partial MainForm code that runs a section-load calculation into result boxes, builds text
 * summaries from those boxes, and fills detail boxes when a material, property, chemical or
 * process entry is picked. BengDJGL parses inputs, calls PipeCalculator.CalculateSectionPowerLoads
 * with the shared InputValues and ResultValues arrays, then shows each result. Three of those
 * results are gated on a pair of input boxes. BengCS reads many boxes that BengDJGL writes, so its
 * summaries reflect the last BengDJGL run. Each selection handler puts the chosen text in slot 0
 * of its row array, lets QualityLookup fill that same array, and copies fixed slots into boxes.
 */
using System;
using System.Windows.Forms;
namespace Evaporate.UI
{
    public partial class MainForm : Form
    {
        public void BengDJGL()
        {
            try
            {
                ReadAllInputs();
                // TryParse writes 0 into InputValues[7] when the text is not a number, with no
                // error. It runs after ReadAllInputs, so this box's value is what reaches the
                // calculator.
                double.TryParse(InputValueBox.Text, out InputValues[7]);
                // Results are read from ResultValues[1..7] after the call. InputValues[1..7] are
                // also shown again below, so any change the calculator makes to them appears in
                // the input boxes.
                HydraulicCalculations.PipeCalculator.CalculateSectionPowerLoads(
                    ParameterVectorA, ParameterVectorB, ParameterVectorC, ParameterVectorD,
                    ResultValues, InputValues);
                // Results 1 to 3 are always shown; results 4 to 6 depend on the pair checks below.
                ResultValue1Box.Text = ResultValues[1].ToString();
                ResultValue2ExtraBox.Text = ResultValues[2].ToString();
                ResultValue3Box.Text = ResultValues[3].ToString();
                // Gated row: if either box of the pair is blank or holds the marker
                // "NTR(24.5.15)(계산)", all four linked boxes get the marker. For example, an empty
                // InputPair0Box makes ResultValue4Box show the marker instead of ResultValues[4].
                if (InputPair0Box.Text == "NTR(24.5.15)(계산)" || InputPair0Box.Text == "" || InputPair0ValueBox.Text == "NTR(24.5.15)(계산)" || InputPair0ValueBox.Text == "")
                {
                    ResultValue2Box.Text = "NTR(24.5.15)(계산)";
                    ResultRowBox3.Text = "NTR(24.5.15)(계산)";
                    ResultCell1ValueBox.Text = "NTR(24.5.15)(계산)";
                    ResultValue4Box.Text = "NTR(24.5.15)(계산)";
                }
                else
                {
                    // The row is active but may still hold the marker from an earlier inactive
                    // pass, so it is reset to "미설정" rather than left showing the marker.
                    if (ResultRowBox3.Text == "NTR(24.5.15)(계산)" || ResultRowBox3.Text == "")
                    {
                        ResultRowBox3.Text = "미설정";
                    }
                    ResultValue4Box.Text = ResultValues[4].ToString();
                }
                // Same gate as above for the second row, controlling ResultValue5Box.
                if (InputPair1Box.Text == "NTR(24.5.15)(계산)" || InputPair1Box.Text == "" || InputPair2ValueBox.Text == "NTR(24.5.15)(계산)" || InputPair2ValueBox.Text == "")
                {
                    InputPair2Box.Text = "NTR(24.5.15)(계산)";
                    ResultCell4Box.Text = "NTR(24.5.15)(계산)";
                    ResultCell5Box.Text = "NTR(24.5.15)(계산)";
                    ResultValue5Box.Text = "NTR(24.5.15)(계산)";
                }
                else
                {
                    if (ResultCell4Box.Text == "NTR(24.5.15)(계산)" || ResultCell4Box.Text == "")
                    {
                        ResultCell4Box.Text = "미설정";
                    }
                    ResultValue5Box.Text = ResultValues[5].ToString();
                }
                // Same gate for the third row, controlling ResultValue6Box.
                if (InputPair3Box.Text == "NTR(24.5.15)(계산)" || InputPair3Box.Text == "" || InputPair3ValueBox.Text == "NTR(24.5.15)(계산)" || InputPair3ValueBox.Text == "")
                {
                    ResultCell1Box.Text = "NTR(24.5.15)(계산)";
                    ResultCell2Box.Text = "NTR(24.5.15)(계산)";
                    ResultCell3Box.Text = "NTR(24.5.15)(계산)";
                    ResultValue6Box.Text = "NTR(24.5.15)(계산)";
                }
                else
                {
                    if (ResultCell2Box.Text == "NTR(24.5.15)(계산)" || ResultCell2Box.Text == "")
                    {
                        ResultCell2Box.Text = "미설정";
                    }
                    ResultValue6Box.Text = ResultValues[6].ToString();
                }
                // Result 7 has no gate and is always written.
                ResultValue7Box.Text = ResultValues[7].ToString();
                // The inputs are echoed back, so each box shows the number actually used, such as
                // 0 where parsing failed.
                InputValue1Box.Text = InputValues[1].ToString();
                InputValue2Box.Text = InputValues[2].ToString();
                InputValue3Box.Text = InputValues[3].ToString();
                InputValue4Box.Text = InputValues[4].ToString();
                InputValue5Box.Text = InputValues[5].ToString();
                InputValue6Box.Text = InputValues[6].ToString();
                InputValue7Box.Text = InputValues[7].ToString();
            }
            catch (Exception ex)
            {
                // Any exception stops the run partway. Boxes written before the failure keep their
                // new text and later ones keep their old text.
                MessageBox.Show(
                    "계산 오류: " + ex.Message);
            }
        }
        public void BengCS()
        {
            try
            {
                ReadAllInputs();
                // Index 0 is skipped. FormattedValues must be at least as long as InputValues, or
                // the indexing throws into the catch below.
                for (int i = 1; i < InputValues.Length; i++)
                {
                    FormattedValues[i] = HydraulicCalculations.PipeCalculator.ClassifyLoadRange(InputValues[i]);
                }
                // Layout is "Exact amount is ; A, B-0/value/class/C/D-01". With SummaryPrefixBox
                // "P", SummaryMidBox "M", InputValue1Box "3.5" and class "X", it starts "Exact
                // amount is ; P, M-0/3.5/X/". The value is the box text, not InputValues[1], so an
                // edit after BengDJGL shows here while the class comes from the parsed number.
                CombinedSummaryLeftBox.Text = "Exact amount is ; " +
                    SummaryPrefixBox.Text + ", " +
                    SummaryMidBox.Text + "-0/" +
                    InputValue1Box.Text + "/" + FormattedValues[1] +
                    "/" + SummaryPrefixDetailBox.Text +
                    "/" + SummaryTailBox.Text + "-01";
                SummaryLine1Box.Text = "Exact amount is ; " +
                    InputPairLeadBox.Text + ", " +
                    InputPair1ValueBox.Text + "-0/" +
                    InputValue2Box.Text + "/" + FormattedValues[2] +
                    "/" + SummaryDetail2Box.Text +
                    "/" + SummaryDetail2ExtraBox.Text + "-01";
                // If the pair is blank or marked, InputValue3Box is overwritten with the marker
                // and the summary is cleared. That overwrite stays until something rewrites the
                // box, such as BengDJGL echoing InputValues[3].
                if (InputPairStartBox.Text ==
                    "NTR(24.5.15)(계산)"
                    || InputPairStartBox.Text ==
                    "" ||
                    InputPairCheckBox.Text ==
                    "NTR(24.5.15)(계산)"
                    || InputPairCheckBox.Text ==
                    "")
                {
                    InputValue3Box.Text =
                        "NTR(24.5.15)(계산)";
                    InputPairSummaryBox.Text = "";
                }
                else
                {
                    InputPairSummaryBox.Text = "Exact amount is ; " +
                    InputPairStartBox.Text + ", " +
                    InputPairCheckBox.Text + "-0/" +
                    InputValue3Box.Text + "/" + FormattedValues[3] +
                    "/" + InputPair3DetailBox.Text +
                    "/" + InputPair3DetailExtraBox.Text + "-01";
                }
                // There is no gate here. When BengDJGL marked this row inactive, the marker text
                // itself is built into the summary.
                SummaryLine2Box.Text = "Exact amount is ; " +
                    InputPair0Box.Text + ", " +
                    InputPair0ValueBox.Text + "-0/" +
                    InputValue4Box.Text + "/" + FormattedValues[4] +
                    "/" + ResultRowBox3.Text +
                    "/" + ResultCell1ValueBox.Text + "-01";
                SummaryLine5Box.Text = "Exact amount is ; " +
                    InputPair1Box.Text + ", " +
                    InputPair2ValueBox.Text + "-0/" +
                    InputValue5Box.Text + "/" + FormattedValues[5] +
                    "/" + ResultCell4Box.Text +
                    "/" + ResultCell5Box.Text + "-01";
                // This line omits the "-0/" segment and second pair field, and ends with string
                // table entry 10772 instead of "-01".
                SummaryLine3Box.Text = "Exact amount is ; " +
                    InputPair3Box.Text + ", " +
                    InputValue6Box.Text + "/" + FormattedValues[6] +
                    "/" + ResultCell2Box.Text +
                    "/" + ResultCell3Box.Text +
                    StringTable.StringTable.GetString(10772);
                // The combined line pairs the labels E, A and Z with three detail boxes and input
                // 7.
                CombinedSummaryBox.Text = "E = " +
                    SummaryDetail1Box.Text + ", A = " +
                    InputValue7Box.Text + ", Z = " +
                    SummaryDetail3Box.Text +
                    "/" + SummaryDetail4Box.Text +
                    StringTable.StringTable.GetString(10772);
            }
            catch (Exception ex)
            {
                // This prefix differs from BengDJGL's, so the user can tell which step failed.
                MessageBox.Show(
                    "Key 생성 오류: " + ex.Message);
            }
        }
        /// <summary>
        /// The lookup fills MaterialRow in place; the array is read back after the call. Slots 7
        /// and 8 are not shown, and the array needs at least 13 entries.
        /// </summary>
        private void OnMaterialSelected(object sender, EventArgs e)
        {
            MaterialRow[0] = MaterialSelector.Text;
            MaterialLookup.QualityLookup.MaterialQuality(MaterialRow);
            MaterialValue1Box.Text = MaterialRow[1];
            MaterialValue2Box.Text = MaterialRow[2];
            MaterialValue3Box.Text = MaterialRow[3];
            MaterialValue4Box.Text = MaterialRow[4];
            MaterialValue5Box.Text = MaterialRow[5];
            MaterialValue6Box.Text = MaterialRow[6];
            MaterialValue9Box.Text = MaterialRow[9];
            MaterialValue10Box.Text = MaterialRow[10];
            MaterialValue11Box.Text = MaterialRow[11];
            MaterialValue12Box.Text = MaterialRow[12];
        }
        /// <summary>
        /// PropertyRow is filled in place by the lookup and slots 1 to 20 are copied, so it needs
        /// at least 21 entries.
        /// </summary>
        private void OnPropertySelected(
            object sender, EventArgs e)
        {
            PropertyRow[0] = PropertySelector.Text;
            MaterialLookup.QualityLookup
                .PropertyQuality(PropertyRow);
            PropertyValue1Box.Text =
                PropertyRow[1];
            PropertyValue2Box.Text =
                PropertyRow[2];
            PropertyValue3Box.Text =
                PropertyRow[3];
            PropertyValue4Box.Text =
                PropertyRow[4];
            PropertyValue5Box.Text =
                PropertyRow[5];
            PropertyValue6Box.Text =
                PropertyRow[6];
            PropertyValue7Box.Text =
                PropertyRow[7];
            PropertyValue8Box.Text =
                PropertyRow[8];
            PropertyValue9Box.Text =
                PropertyRow[9];
            PropertyValue10Box.Text =
                PropertyRow[10];
            PropertyValue11Box.Text =
                PropertyRow[11];
            PropertyValue12Box.Text =
                PropertyRow[12];
            PropertyValue13Box.Text =
                PropertyRow[13];
            PropertyValue14Box.Text =
                PropertyRow[14];
            PropertyValue15Box.Text =
                PropertyRow[15];
            PropertyValue16Box.Text =
                PropertyRow[16];
            PropertyValue17Box.Text =
                PropertyRow[17];
            PropertyValue18Box.Text =
                PropertyRow[18];
            PropertyValue19Box.Text =
                PropertyRow[19];
            PropertyValue20Box.Text =
                PropertyRow[20];
        }
        /// <summary>
        /// One array is passed as all three arguments, so whatever the lookup writes through any of
        /// them lands in ChemicalRow slots 1 to 6.
        /// </summary>
        private void OnChemicalSelected(object sender, EventArgs e)
        {
            ChemicalRow[0] = ChemicalSelector.Text;
            MaterialLookup.QualityLookup
                .ChemicalQuality(ChemicalRow, ChemicalRow, ChemicalRow);
            ChemicalValue1Box.Text =
                ChemicalRow[1];
            ChemicalValue2Box.Text =
                ChemicalRow[2];
            ChemicalValue3Box.Text =
                ChemicalRow[3];
            ChemicalValue4Box.Text =
                ChemicalRow[4];
            ChemicalValue5Box.Text =
                ChemicalRow[5];
            ChemicalValue6Box.Text =
                ChemicalRow[6];
        }
        /// <summary>
        /// ProcessRow slots 1 to 11 are copied after the lookup fills it.
        /// </summary>
        private void OnProcessSelected(object sender, EventArgs e)
        {
            ProcessRow[0] = ProcessSelector.Text;
            MaterialLookup.QualityLookup
                .ProcessQuality(ProcessRow);
            ProcessValue1Box.Text =
                ProcessRow[1];
            ProcessValue2Box.Text =
                ProcessRow[2];
            ProcessValue3Box.Text =
                ProcessRow[3];
            ProcessValue4Box.Text =
                ProcessRow[4];
            ProcessValue5Box.Text =
                ProcessRow[5];
            ProcessValue6Box.Text =
                ProcessRow[6];
            ProcessValue7Box.Text =
                ProcessRow[7];
            ProcessValue8Box.Text =
                ProcessRow[8];
            ProcessValue9Box.Text =
                ProcessRow[9];
            ProcessValue10Box.Text =
                ProcessRow[10];
            ProcessValue11Box.Text =
                ProcessRow[11];
        }
        /// <summary>
        /// Refresh only rebuilds the summaries. It does not rerun BengDJGL, so the result boxes
        /// keep whatever that method last wrote.
        /// </summary>
        private void OnRefreshClick(object sender, EventArgs e)
        {
            BengCS();
        }
    }
}
