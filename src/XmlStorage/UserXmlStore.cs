/*
 * Keeps users in list.xml, resolved against the working directory, as item elements under a root
 * element. Each item has an id attribute and data, info or More children. Every method loads the
 * whole file, works on it and, for writes, saves it back, so nothing is cached between calls. User
 * entries (data and info) and checkbox entries (More) are written as separate items. The two
 * loaders catch any error, show it in a message box and return null, while the add and update
 * methods let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Models;

namespace XmlStorage
{
    internal class UserXmlStore
    {
        /// <summary>
        /// Only items with both data and info children are returned, so an item written by
        /// AddCheckBox is skipped. A missing or non-numeric id attribute throws, which makes the
        /// whole call return null.
        /// </summary>
        public List<User> LoadUsers()
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load("list.xml");
                List<User> list = new List<User>();
                XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//item");
                foreach (XmlNode itemNode in xmlNodeList)
                {
                    User item = new User();
                    item.Id = Convert.ToInt32(itemNode.Attributes["id"].Value);
                    if (itemNode["data"] == null)
                        continue;
                    item.UserName = itemNode["data"].InnerText;
                    if (itemNode["info"] == null)
                        continue;
                    item.SetNote(itemNode["info"].InnerText);
                    list.Add(item);
                }
                return list;
            }
            catch (Exception e)
            {
                MessageBox.Show("Error reading XmlDataHelper" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns only items that have a More child, so items written by AddUser are skipped; the
        /// returned users carry just Id and CheckBox.
        /// </summary>
        public List<User> LoadCheckBoxes()
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load("list.xml");
                List<User> list = new List<User>();
                XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//item");
                foreach (XmlNode itemNode in xmlNodeList)
                {
                    User item = new User();
                    item.Id = Convert.ToInt32(itemNode.Attributes["id"].Value);
                    if (itemNode["More"] == null)
                        continue;
                    item.CheckBox = itemNode["More"].InnerText;
                    list.Add(item);
                }
                return list;
            }
            catch (Exception e)
            {
                MessageBox.Show("Error reading XmlDataHelper" + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Always appends a new item without checking whether the id is already present, so adding
        /// the same Id twice leaves two items.
        /// </summary>
        public void AddUser(User item)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load("list.xml");
                XmlNode root = xmlDocument.SelectSingleNode("//root");
                XmlElement itemElement = xmlDocument.CreateElement("item");
                itemElement.SetAttribute("id",item.Id.ToString());
                XmlElement dataElement = xmlDocument.CreateElement("data");
                dataElement.InnerText = item.UserName;
                itemElement.AppendChild(dataElement);
                XmlElement infoElement = xmlDocument.CreateElement("info");
                infoElement.InnerText = item.GetNote();
                itemElement.AppendChild(infoElement);
                root.AppendChild(itemElement);
                xmlDocument.Save("list.xml");
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Writes a separate item holding only the More child, even if a user item with the same id
        /// already exists.
        /// </summary>
        public void AddCheckBox(User item)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load("list.xml");
                XmlNode root = xmlDocument.SelectSingleNode("//root");
                XmlElement itemElement = xmlDocument.CreateElement("item");
                itemElement.SetAttribute("id", item.Id.ToString());
                XmlElement additionalElemet = xmlDocument.CreateElement("More");
                additionalElemet.InnerText = item.CheckBox;
                itemElement.AppendChild(additionalElemet);
                root.AppendChild(itemElement);
                xmlDocument.Save("list.xml");
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Rewrites data, info and More in every item whose id matches, and never adds a child that
        /// is missing. Every child of root and of a matching item is cast to XmlElement, so a
        /// comment node there throws. CheckBox must be non-null when a matching item has a More
        /// child.
        /// </summary>
        public void UpdateUserXml(User item)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load("list.xml");
            XmlNodeList itemNodes = xmlDocument.SelectSingleNode("//root").ChildNodes;
            foreach (XmlNode node in itemNodes)
            {
                XmlElement itemElement = (XmlElement)node;
                if (itemElement.GetAttribute("id") == item.Id.ToString())
                {
                    XmlNodeList childNodes = itemElement.ChildNodes;
                    foreach (XmlNode childNode in childNodes)
                    {
                        XmlElement childElement = (XmlElement)childNode;
                        if (childElement.Name == "data")
                        {
                            childElement.InnerText = item.UserName;
                        }
                        if (childElement.Name == "info")
                        {
                            childElement.InnerText = item.GetNote();
                        }
                        if (childElement.Name == "More")
                        {
                            childElement.InnerText = item.CheckBox.ToString();
                        }
                    }
                }
            }
            xmlDocument.Save("list.xml");
        }
    }
}
