// Stand-in for the phone's contact store (Microsoft.WindowsMobile.PocketOutlook): only the members
// OmLauSetting calls. The contacts are read from the UTF-8 text file named by the environment
// variable POCKETOUTLOOK_CONTACTS, one contact a line, tab-separated: LastName, FirstName, then the
// numbers Home, Home2, Radio, Mobile, Car, Company, Business, Business2, Assistant.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public enum ContactProperty
    {
        AllPhone
    }

    public class OutlookSession
    {
        public ContactFolder Contacts { get; } = new ContactFolder();
    }

    public class ContactFolder
    {
        public ContactCollection Items { get; } = new ContactCollection();
    }

    public class ContactCollection
    {
        readonly List<Contact> contacts = new List<Contact>();

        internal ContactCollection()
        {
            string file = Environment.GetEnvironmentVariable("POCKETOUTLOOK_CONTACTS");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                if (line.Trim().Length > 0)
                {
                    contacts.Add(new Contact(line.Split('\t')));
                }
            }
        }

        public int Count
        {
            get { return contacts.Count; }
        }

        public Contact this[int index]
        {
            get { return contacts[index]; }
        }
    }

    public class Contact
    {
        readonly string[] columns = new string[11];

        internal Contact(string[] line)
        {
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i] = i < line.Length ? line[i].Trim() : "";
            }
        }

        /// <summary>
        /// True when any of the nine numbers is filled in.
        /// </summary>
        internal bool HasPhone
        {
            get { return string.Join("", columns, 2, 9).Length > 0; }
        }

        public string LastName { get { return columns[0]; } }
        public string FirstName { get { return columns[1]; } }
        public string HomeTelephoneNumber { get { return columns[2]; } }
        public string Home2TelephoneNumber { get { return columns[3]; } }
        public string RadioTelephoneNumber { get { return columns[4]; } }
        public string MobileTelephoneNumber { get { return columns[5]; } }
        public string CarTelephoneNumber { get { return columns[6]; } }
        public string CompanyTelephoneNumber { get { return columns[7]; } }
        public string BusinessTelephoneNumber { get { return columns[8]; } }
        public string Business2TelephoneNumber { get { return columns[9]; } }
        public string AssistantTelephoneNumber { get { return columns[10]; } }
    }
}
