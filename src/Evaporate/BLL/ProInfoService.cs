/*
 * Lets the user pick a parent folder in a folder dialog that opens at D:\ and creates a project
 * directory there, named from four project fields joined by hyphens. The outcome comes back as a
 * Results object. If the dialog is cancelled, the object is returned as constructed, and any
 * exception becomes a failed result carrying its message.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Evaporate.BLL
{
    public class ProInfoService
    {
        public static Evaporate.Entity.Results ProjectCreat(Evaporate.Entity.ProInfo proInfo)
        {
            Evaporate.Entity.Results results = new Evaporate.Entity.Results();
            try
            {
                //指定文件夹对话框
                using FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.SelectedPath = @"D:\";
                DialogResult dr = fbd.ShowDialog();
                // Only an OK answer sets Success and Message; any other answer leaves both
                // unassigned.
                if (dr == DialogResult.OK)
                {

                    string path = fbd.SelectedPath;
                    // Fields are joined in order with hyphens, so a chosen path of D:\Work and
                    // fields P1, Alpha, B1, Steel give D:\Work\P1-Alpha-B1-Steel.
                    string path1 = path + "\\" + proInfo.ProjectNumber + "-" +  proInfo.ProjectName + "-" +  proInfo.BusinessPersonnel + "-" + proInfo.MaterialName;
                    // Directory.CreateDirectory does nothing when the folder already exists, so
                    // repeating a project still reports success.
                    Directory.CreateDirectory(path1);
                    results.Success = true;
                    results.Message = "success";
                }
             }
            catch (Exception ex)
            {
                results.Success = false;
                results.Message = ex.Message ?? "";
            }


            return results;

        }
    }
}
