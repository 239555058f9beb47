/*
 * Holds one user record for both the MySQL and XML stores, with note and checked state kept in
 * private fields behind get/set methods.
 */
namespace Models
{
    internal class User
    {
        private string note;
        private bool isChecked;

        public int Id { get; set; }
        public string UserName { get; set; }
        public string GetNote() => note;
        public void SetNote(string value) => note = value;
        public string CheckBox { get; set; }
        public bool GetChecked() => isChecked;
        public void SetChecked(bool value) => isChecked = value;
        public string Code { get; set; }
        public string email { get; set; }
    }
}
