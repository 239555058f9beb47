/*
 * Account utilities for a desktop login. They read the locally stored user XML, build a machine
 * fingerprint from WMI hardware queries, and write a default login config. They also check
 * credentials and a per-machine usage quota against the MySQL tables zuser and loginfo, and email
 * a random verification code. Each WMI getter returns an empty string on any exception, so
 * GetMachineCode joins whatever pieces it could read. The code from the last email is held in the
 * static VerificationCode field, so any comparison depends on SendVerificationEmail having run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Management;
using System.Windows.Forms;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Xml;

namespace UserAccess
{
    class AccountHelper
    {
        /// <summary>
        /// Shared by all callers and empty until the first email. Each send replaces it.
        /// </summary>
        public static string VerificationCode = "";

        /// <summary>
        /// Only the first entry decides: it returns true when that entry's CheckBox is "1", and
        /// false otherwise. A null or empty list also gives false.
        /// </summary>
        public static bool IsAdmin()
        {
            XmlStorage.UserXmlStore SystemUserDao = new XmlStorage.UserXmlStore();
            List<Models.User> sys = SystemUserDao.LoadCheckBoxes();
            if (sys == null)
                return false;
            foreach (Models.User systemUser in sys)
            {
                if (systemUser.CheckBox == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Enumerates every processor and keeps the last ProcessorId. With no instances the result
        /// is empty, and a missing value makes ToString throw, which also gives an empty string.
        /// </summary>
        public static string GetProcessorId()
        {
            try
            {
                string result = string.Empty;
                ManagementClass mc;
                ManagementObjectCollection moc;
                mc = new ManagementClass("Win32_Processor");
                moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    result = mo.Properties["ProcessorId"].Value.ToString();
                }
                moc = null;
                mc = null;
                return result;
            }
            catch
            {
                return "";
            }
            finally
            {
            }
        }


        /// <summary>
        /// Reads MacAddress from every network adapter configuration and keeps the last one.
        /// Casting a missing value does not throw, so the result can be null when the last adapter
        /// has no address.
        /// </summary>
        public static string GetBoardSerial()
        {
            try
            {
                string result = string.Empty;
                ManagementClass mc;
                ManagementObjectCollection moc;
                mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    result = (string)mo.Properties["MacAddress"].Value;
                }
                moc = null;
                mc = null;
                return result;
            }
            catch
            {
                return "";
            }
            finally
            {
            }
        }

        public static string GetMachineName()
        {
            try
            {
                string result = string.Empty;
                result = Environment.MachineName;
                return result;

            }
            catch
            {
                return "";
            }
            finally
            {
            }
        }

        /// <summary>
        /// Keeps the last drive's SerialNumber. A drive without one makes ToString throw, so the
        /// whole result becomes an empty string.
        /// </summary>
        public static string GetDiskId()
        {
            try
            {
                String result = "";
                ManagementClass mc;
                ManagementObjectCollection moc;
                mc = new ManagementClass("Win32_DiskDrive");
                moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    result = mo["SerialNumber"].ToString();
                }
                moc = null;
                mc = null;
                return result;

            }
            catch
            {
                return "";
            }
            finally
            {
            }
        }

        internal static string GetMachineCode()
        {
            string processorId = GetProcessorId();
            string boardSerial = GetBoardSerial();
            string name = GetMachineName();
            string diskId = GetDiskId();
            // Pieces that fail stay empty but keep their separators, so a machine where only the
            // name is read yields "##HOST#". A null piece concatenates as empty.
            string fp = processorId + "#" + boardSerial + "#" + name + "#" + diskId;
            return fp;
        }

        //获取登录的用户名和密码
        public static Models.User GetCurrentUser()
        {
            // Builds a user from the last name in the stored list and copies the note of the first
            // entry with that name. An empty list returns a user whose UserName is null.
            Models.User systemUser = new Models.User();
            try
            {
                XmlStorage.UserXmlStore systemUserDAO = new XmlStorage.UserXmlStore();
                List<Models.User> sys = systemUserDAO.LoadUsers();
                if (sys == null)
                    throw new Exception("软件出现问题，无法获取登录用户名和密码，请联系开发人员！");

                // Each pass overwrites the name, so only the last stored user counts.
                foreach (Models.User systemUser1 in sys)
                {
                    systemUser.UserName = systemUser1.UserName;
                }
                if (systemUser.UserName == null)
                {
                    return systemUser;
                }

                // FirstOrDefault finds at least the entry the name was taken from, so it does not
                // come back null here.
                systemUser.SetNote(sys.Where(n => n.UserName == systemUser.UserName).FirstOrDefault().GetNote());

            }
            catch (Exception ex)
            {
                MessageBox.Show("无法获取相关信息：" + ex.Message);
                // After the message box, null is returned, so callers must check for it.
                systemUser = null;

            }

            return systemUser;
        }

        /// <summary>
        /// Overwrites the file at path with a Login root holding one user element. That element has
        /// username attribute "0" and a regFlag child set to "false".
        /// </summary>
        public static void WriteConfigXml(string path)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration("1.0", "utf-8", null);
                xmldoc.AppendChild(xmldecl);
                XmlElement root = xmldoc.CreateElement("", "Login", "");
                xmldoc.AppendChild(root);
                XmlElement item = xmldoc.CreateElement("user");
                item.SetAttribute("username", 0.ToString());
                XmlElement regFlag = xmldoc.CreateElement("regFlag");
                regFlag.InnerText = "false";

                item.AppendChild(regFlag);
                root.AppendChild(item);
                string xmlpath = path;
                xmldoc.Save(xmlpath);
                Console.WriteLine("创建成功");
            }
            catch (Exception ex)
            {
                MessageBox.Show("登录时出现问题，请联系软件开发人员：" + ex.Message);
                // Rethrowing after the message box lets the caller stop on the failure as well.
                throw;
            }
        }

        private static string EscapeSql(string value)
        {
            // Escapes the value for use inside a single-quoted SQL literal. A null value stays
            // null and concatenates as empty.
            return value == null ? null : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        public static Evaporate.Entity.Results ApplyUsageQuota(Models.User systemUser, Evaporate.Entity.Results res)
        {
            Evaporate.Entity.Results results = new Evaporate.Entity.Results();
            Models.User systemUser2 = new Models.User();
            DataAccess.MySqlDatabase mysqlHelper = new DataAccess.MySqlDatabase("");
            // The three queries loosen step by step: name with password and license, then name
            // with password, then name alone. The first one that has rows picks the outcome: a
            // full match, a license error, a wrong password, or an unknown user.
            string selectSql1 = "select * from zuser where username='" + EscapeSql(systemUser.UserName) + "' and password='" + EscapeSql(systemUser.GetNote()) + "' and license='" + EscapeSql(systemUser.Code) + "'";
            string selectSQL2 = "select * from zuser where username='" + EscapeSql(systemUser.UserName) + "' and password='" + EscapeSql(systemUser.GetNote()) + "'";
            string selectSQL3 = "select * from zuser where username='" + EscapeSql(systemUser.UserName) + "'";

            DataTable dataTable;
            string error;
            dataTable = mysqlHelper.QueryTableRaw(selectSql1, out error);

            DataTable dataTable1;
            string error1;
            dataTable1 = mysqlHelper.QueryTableRaw(selectSQL2, out error1);

            DataTable dataTable2;
            string error2;
            dataTable2 = mysqlHelper.QueryTableRaw(selectSQL3, out error2);

            if (dataTable.Rows.Count > 0)
            {
                // When the user is marked as checked, the name and note are saved locally under Id
                // 1. The existing Id 1 entry is updated if there is one; otherwise a new entry is
                // added.
                if (systemUser.GetChecked())
                {
                    systemUser2.Id = 1;
                    systemUser2.UserName = systemUser.UserName;
                    systemUser2.SetNote(systemUser.GetNote());

                    XmlStorage.UserXmlStore systemDao = new XmlStorage.UserXmlStore();
                    List<Models.User> sys = systemDao.LoadUsers();

                    if (sys != null)
                    {

                        if (sys.Exists(n => n.Id == 1))
                        {
                            systemDao.UpdateUserXml(systemUser2);

                        }
                        else
                        {
                            systemDao.AddUser(systemUser2);
                        }
                    }
                    else
                    {
                        systemDao.AddUser(systemUser2);
                    }

                }



                string selectSql = "select * from zuser";
                DataAccess.MySqlDatabase mysqlHelper1 = new DataAccess.MySqlDatabase("");
                DataTable dataTable4;
                string error4;
                dataTable4 = mysqlHelper1.QueryTableRaw(selectSql, out error4);

                // int.Parse runs on every zuser row before the name is compared, and this method
                // has no catch. So a non-integer testcount in any row throws to the caller.
                foreach (DataRow dr in dataTable4.Rows)
                {
                    string mmmacddress = dr["mmmacddress"].ToString();
                    int testcount = int.Parse(dr["testcount"].ToString());
                    if (dr["username"].ToString() == systemUser.UserName)
                    {
                        string selectLoginfo = "select * from loginfo";
                        DataAccess.MySqlDatabase mysqlHelper2 = new DataAccess.MySqlDatabase("");
                        DataTable dataTable3;
                        string error3;
                        dataTable3 = mysqlHelper2.QueryTableRaw(selectLoginfo, out error3);

                        // Only loginfo rows with the same mmmacddress as the user's row are
                        // judged. If none match, results is returned with Success and Message
                        // unassigned.
                        foreach (DataRow dr1 in dataTable3.Rows)
                        {
                            int activetimecount = int.Parse(dr1["activetimecount"].ToString());
                            DateTime activetimeenddate = DateTime.Parse(dr1["activetimeenddate"].ToString());
                            if (dr1["mmmacddress"].ToString() == mmmacddress)
                            {
                                // Use is allowed while the end date is later than now and
                                // activetimecount is greater than testcount. With 10 and 9,
                                // testcount becomes 10 and is written back; the next call then
                                // gets the limit message.
                                if (activetimeenddate > DateTime.Now)
                                {
                                    if (activetimecount > testcount)
                                    {
                                        testcount = testcount + 1;
                                        string nowTime = DateTime.Now.ToString();
                                        DataAccess.MySqlDatabase mysqlHelper3 = new DataAccess.MySqlDatabase("");

                                        // The incremented count and the current time are written
                                        // to loginfo for this username.
                                        Evaporate.Entity.Results results1 = mysqlHelper3.UpdateUser("loginfo", "testcount", nowTime, "username", systemUser.UserName, testcount.ToString(), nowTime);
                                        results.Success = true;
                                        results.Message = "success";
                                    }
                                    else
                                    {
                                        results.Success = false;
                                        results.Message = systemUser.UserName + "日测试总体ID测试数量已达到上限！！";
                                    }
                                }
                                else
                                {
                                    results.Success = false;
                                    results.Message = systemUser.UserName + "授权时间已过期，无法使用！！";
                                }
                            }

                        }
                    }
                }
            }
            else if (dataTable1.Rows.Count > 0)
            {
                results.Success = false;
                results.Message = "License出错";
            }
            else if (dataTable2.Rows.Count > 0)
            {
                results.Success = false;
                results.Message = "密码错误！！";
            }
            else
            {
                results.Success = false;
                results.Message = systemUser.UserName + " 不存在";
            }

            return results;
        }



        /// <summary>
        /// Builds count characters from cryptographic random numbers. A count of zero or less gives
        /// an empty string.
        /// </summary>
        public static string GenerateRandomCode(int count)
        {
            int intCount;
            char ch;
            string strPasswordLib = string.Empty;
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < count; i++)
                {
                    rng.GetBytes(buffer);
                    // Masking with int.MaxValue clears the sign bit, so the remainders below are
                    // never negative.
                    intCount = BitConverter.ToInt32(buffer, 0) & int.MaxValue;

                    // The remainder modulo 3 picks uppercase, lowercase or digit, and a second
                    // remainder picks the character. For example, 7 gives 7 % 3 = 1 and 7 % 26 =
                    // 7, so 'H'.
                    if (intCount % 3 == 1)
                    {
                        ch = (char)('A' + (ushort)(intCount % 26));
                    }
                    else if (intCount % 3 == 2)
                    {
                        ch = (char)('a' + (ushort)(intCount % 26));
                    }
                    else
                    {
                        ch = (char)('0' + (ushort)(intCount % 10));
                    }
                    strPasswordLib += ch;
                }
            }
            return strPasswordLib;
        }


        public static bool SendVerificationEmail(string mailto)
        {
            // The new code replaces the stored one before sending, so a failed send still makes
            // the earlier code stale.
            VerificationCode = GenerateRandomCode(6);

            using MailMessage message = new MailMessage();
            message.From = new MailAddress("verify@mailer.example");
            message.To.Add(new MailAddress(mailto));
            message.Subject = "License验证码";
            message.Body = "验证码：" + VerificationCode + "\r\n--示例团队";
            message.Priority = MailPriority.High;
            using SmtpClient sc = new SmtpClient();
            // The host comes from application settings, and the message is sent over SSL on port
            // 587.
            sc.Host = Evaporate.Properties.Settings.Default.MailHost;
            sc.Port = 587;
            sc.EnableSsl = true;
            sc.DeliveryMethod = SmtpDeliveryMethod.Network;
            sc.Credentials = new System.Net.NetworkCredential("verify@mailer.example", "<SMTP_PASSWORD>");
            try
            {
                sc.Send(message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A send failure is shown to the user and reported as false. The message and
                // client are still disposed by their using declarations.
                return false;
            }
            return true;
        }

        public static bool MatchesPattern(string matchString)
        {
            string pattern = "^[\\w-]+@[\\w-]+\\.(com|net|org|edu|mil|tv|biz|info)$";
            Regex regex = new Regex(pattern);
            if (regex.IsMatch(matchString))
            {
                return true;
            }
            else
                return false;
        }
    }
}
