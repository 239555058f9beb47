/*
 * Sizes the main window's array fields to fixed lengths when the window is constructed. It then
 * builds the form and makes one final setup call. The arrays come in groups of 40, 50, 25, 20, 30,
 * 10, 8 and 15 slots, and most groups pair double arrays with string arrays of the same length.
 * Every array exists before the form is built.
 */
using System.Windows.Forms;

namespace Evaporate.UI
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            // Double and int slots start at zero and string slots at null. Allocating here, before
            // InitializeComponent, means anything that runs during or after that call finds these
            // arrays already in place.
            numbers40A = new double[40];
            texts40A = new string[40];
            numbers50A = new double[50];
            texts50A = new string[50];
            inputValues = new double[25];
            dataSeriesB = new double[25];
            dataSeriesC = new double[25];
            texts25A = new string[25];
            texts25B = new string[25];
            texts25C = new string[25];
            numbers20A = new double[20];
            numbers20B = new double[20];
            numbers20C = new double[20];
            numbers20D = new double[20];
            texts20A = new string[20];
            texts20B = new string[20];
            texts20C = new string[20];
            texts20D = new string[20];
            dataSeriesD = new double[30];
            texts30A = new string[30];
            numbers30B = new double[30];
            texts30B = new string[30];
            numbers30C = new double[30];
            texts30C = new string[30];
            dataSeriesE = new double[30];
            texts30D = new string[30];
            dataSeriesF = new double[10];
            texts10A = new string[10];
            dataSeriesG = new double[10];
            texts10B = new string[10];
            numbers10C = new double[10];
            texts10C = new string[10];
            numbers20E = new double[20];
            texts20E = new string[20];
            numbers8A = new double[8];
            // All eight-slot arrays, numeric and text alike, accept indexes 0 through 7.
            ParameterVectorA = new double[8];
            ParameterVectorB = new double[8];
            ParameterVectorC = new double[8];
            ParameterVectorD = new double[8];
            HeatLossFactors = new double[8];
            numbers8G = new double[8];
            ResultValues = new double[8];
            InputValues = new double[8];
            texts8A = new string[8];
            texts8B = new string[8];
            texts8C = new string[8];
            texts8D = new string[8];
            texts8E = new string[8];
            texts8F = new string[8];
            texts8G = new string[8];
            texts8H = new string[8];
            FormattedValues = new string[8];
            // These four string rows have 30 slots, matching the 30-slot group above.
            MaterialRow = new string[30];
            PropertyRow = new string[30];
            ChemicalRow = new string[30];
            ProcessRow = new string[30];
            numbers15A = new double[15];
            numbers15B = new double[15];
            numbers15C = new double[15];
            texts15A = new string[15];
            texts15B = new string[15];
            texts15C = new string[15];
            // The count arrays are int, so their slots start at zero rather than null.
            counts30 = new int[30];
            texts30I = new string[30];
            counts10 = new int[10];
            texts10D = new string[10];
            components = null;
            InitializeComponent();
            // LoadThemeColor runs last, so it works on the form after InitializeComponent has
            // built it.
            LoadThemeColor();
        }
    }
}
