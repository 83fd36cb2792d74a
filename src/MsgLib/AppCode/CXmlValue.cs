/*
 * Reads and writes named attributes of add elements, matched by their key attribute, in an XML
 * configuration file chosen by path. XmlReadValue and XmlWriteValue store the path in the static
 * _cfgFile. They then build an XPath of the form //Section//add[@key='Key'] and pass it to
 * GetValue or SetValue, which reload the file on every call through loadDoc. SetValue and
 * removeElement edit the loaded document and write it back with saveDoc. Because _cfgFile and node
 * are static, the lower-level methods use whichever path was set last, so it must be set before
 * they are called directly.
 */
using System;
using System.Configuration;
using System.Xml;
using System.Windows.Forms;
using System.Web;

namespace MsgLib.AppCode
{
    public class CXmlValue : AppSettingsReader
    {
        /// <summary>
        /// Holds the section node found by the latest lookup; it is shared by all callers but only
        /// read within the call that set it.
        /// </summary>
        static XmlNode node;//配置文件中的创节点
        public static string _cfgFile;         //配置文件的路径
        //读取key设置

        public static string XmlReadValue(string Section, string Key, string filepath, string strItem)
        {
            string strValue = "";
            try
            {
                // Must be set before GetValue runs, since loadDoc reads _cfgFile. A load or parse
                // error thrown from GetValue is caught here, and an empty string is returned.
                _cfgFile = filepath;
                //读取属性
                strValue = GetValue("//" + Section + "//add[@key='" + Key + "']", strItem);
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            return strValue;
        }

        //改变key设置
        public static void XmlWriteValue(string Section, string Key, string Value, string filepath,string strItem)
        {
            try
            {
                // SetValue's true or false result is discarded, so a missing section or a failed
                // edit is not reported to the caller.
                _cfgFile = filepath;
                //设置该属性的值
                SetValue("//" + Section + "//add[@key='" + Key + "']", Value, strItem);
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
        }



        /////////////////以下针对内容属性的操作/////////////////////////
        public static string GetValue(string key,string strItem)
        {
            return Convert.ToString(GetValue(key, typeof(string),strItem));
        }


        public static object GetValue(string key, Type sType, string strItem)
        {
            //读取配置文件,并初始化XmlDocument对象
            XmlDocument xDoc = new XmlDocument();
            object value = string.Empty;
            //调用子方法
            loadDoc(xDoc);
            // Cuts the key before its last //, so //appSettings//add[@key='Port'] gives
            // //appSettings. A key with no // makes Substring throw, and because this is outside
            // the try the exception reaches the caller.
            string strpath = key.Substring(0, key.LastIndexOf("//"));
            try
            {
                node = xDoc.SelectSingleNode(strpath);
                if (node != null)
                {
                    // A missing element leaves value as string.Empty, and GetAttribute returns an
                    // empty string for an absent attribute, so both read as empty.
                    XmlElement xe = (XmlElement)node.SelectSingleNode(key);
                    if (xe != null)
                    {
                        value = xe.GetAttribute(strItem);
                    }
                }
                if (sType == typeof(string))
                {
                    return Convert.ToString(value);
                }
                else if (sType == typeof(bool))
                {
                    // Only the exact texts True and False convert; anything else, including
                    // lowercase true or an empty value, gives false.
                    if (value.Equals("True") || value.Equals("False"))
                        return Convert.ToBoolean(value);
                    else
                        return false;
                }
                else if (sType == typeof(int))
                {
                    // An empty or non-numeric value throws in this conversion, and in the double
                    // and DateTime ones. The catch then returns an empty string instead of a value
                    // of sType, so callers casting the result must expect a string.
                    return Convert.ToInt32(value);
                }
                else if (sType == typeof(double))
                {
                    return Convert.ToDouble(value);
                }
                else if (sType == typeof(DateTime))
                {
                    return Convert.ToDateTime(value);
                }
                else
                {
                    return Convert.ToString(value);
                }
            }
            catch
            {
                return String.Empty;
            }
        }
        public static bool SetValue(string key, string val, string strItem)
        {
            XmlDocument xDoc = new XmlDocument();
            //调用方法
            loadDoc(xDoc);
            //读取指定的配置节点
            try
            {
                string strpath = key.Substring(0, key.LastIndexOf("//"));
                node = xDoc.SelectSingleNode(strpath);
                // A missing section is never created; only the add element inside an existing
                // section can be added.
                if (node == null) return false;//节点为空,则返回
                //取得该节点的元素集
                XmlElement xe1 = (XmlElement)node.SelectSingleNode(key);
                if (xe1 != null)
                {
                    xe1.SetAttribute(strItem, val);
                }
                else
                {
                    // Builds the new element from the key text itself. For
                    // //appSettings//add[@key='Port'] the element name is add and the key
                    // attribute is Port; strItem then gets val, and the element is appended under
                    // the section.
                    strpath = key.Substring(key.LastIndexOf("//") + 2);      //最左边是//,去掉,//add[@key='log_flag']
                    XmlElement xe = xDoc.CreateElement(strpath.Substring(0, strpath.IndexOf("[@")).Trim());
                    strpath = strpath.Substring(strpath.IndexOf("'") + 1);             //去掉add[@key='  ,log_flag']
                    xe.SetAttribute("key", strpath.Substring(0, strpath.IndexOf("'"))); //log_flag'],  去掉',],只剩log_flag
                    xe.SetAttribute(strItem, val);

                    node.AppendChild(xe);
                }

                // saveDoc swallows its own errors and writes nothing for web.config, so true here
                // does not prove that the file changed.
                saveDoc(xDoc, _cfgFile);
                return true;
            }
            catch
            {
                return false;
            }
        }


        private static void saveDoc(XmlDocument doc, string docPath)
        {
            // Checks the stored _cfgFile, not docPath, and matches only the exact text web.config;
            // in that case the edited document is dropped.
            if (_cfgFile.Equals("web.config"))
            {
            }
            else
            {
                try
                {
                    // With a null encoding, XmlTextWriter writes UTF-8, and the whole file is
                    // rewritten.
                    XmlTextWriter xmlWriter = new XmlTextWriter(docPath, null);
                    xmlWriter.Formatting = Formatting.Indented;
                    doc.WriteTo(xmlWriter);
                    xmlWriter.Flush();
                    xmlWriter.Close();
                }
                catch
                {
                    return;
                }
            }
        }

        
        /// <summary>
        /// An instance method, though it only uses static state; key takes the same XPath form as
        /// GetValue and SetValue.
        /// </summary>
        public bool removeElement(string key)
        {
            XmlDocument xDoc = new XmlDocument();
            loadDoc(xDoc);
            //读取指定的配置节点
            try
            {
                string strpath = key.Substring(0, key.LastIndexOf("//"));
                node = xDoc.SelectSingleNode(strpath);
                if (node == null) return false;//节点为空,则返回
                //取得该节点的子节点
                XmlNode xn = node.SelectSingleNode(key);
                // If nothing matches, xn is null and RemoveChild fails; the catch then reports
                // false.
                node.RemoveChild(xn);

                saveDoc(xDoc, _cfgFile);

                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }

       
        /// <summary>
        /// 读取配置文件
        /// </summary>
        /// <param name="doc"></param>
        private static void loadDoc(XmlDocument doc)
        {
            // A null resolver stops loading from fetching external DTDs or entities that the file
            // refers to.
            doc.XmlResolver = null;
            // Runs at the start of every read and write, so each call sees the file as it is on
            // disk at that moment.
            doc.Load(_cfgFile);
        }


    }
}
