// Stand-in for the phone's contact chooser (Microsoft.WindowsMobile.Forms): a modal window listing
// the contacts of the stand-in contact store, with OK and Cancel. Only the members OmLauSetting calls.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;

namespace Microsoft.WindowsMobile.Forms
{
    /// <summary>
    /// ChooseContactOnly is stored but never read, so this stub always ends once a contact is
    /// picked; the real dialog, when it is false, also asks for one of the contact's properties. Of
    /// RequiredProperties, only AllPhone filters the list here.
    /// </summary>
    public class ChooseContactDialog
    {
        public ContactProperty[] RequiredProperties { get; set; }
        public string Title { get; set; }
        public bool ChooseContactOnly { get; set; }
        public Contact SelectedContact { get; private set; }

        public DialogResult ShowDialog()
        {
            ContactCollection contacts = new OutlookSession().Contacts.Items;
            bool phoneOnly = RequiredProperties != null
                && Array.IndexOf(RequiredProperties, ContactProperty.AllPhone) >= 0;
            List<Contact> shown = new List<Contact>();
            ListBox list = new ListBox();
            for (int i = 0; i < contacts.Count; i++)
            {
                if (!phoneOnly || contacts[i].HasPhone)
                {
                    shown.Add(contacts[i]);
                    list.Items.Add(contacts[i].LastName + " " + contacts[i].FirstName);
                }
            }
            list.Name = "list";
            list.Dock = DockStyle.Fill;

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Dock = DockStyle.Bottom;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Dock = DockStyle.Bottom;

            using (Form form = new Form())
            {
                form.Text = Title;
                form.ClientSize = new System.Drawing.Size(240, 268);
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.Controls.Add(cancel);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() == DialogResult.OK && list.SelectedIndex >= 0)
                {
                    SelectedContact = shown[list.SelectedIndex];
                    return DialogResult.OK;
                }
            }
            return DialogResult.Cancel;
        }
    }
}
