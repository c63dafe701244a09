/*
 * Lets the user pick a contact and then one of its phone numbers, handing back the number and name
 * through public fields. ShowTelephone opens the contact chooser and builds a context menu holding
 * only the contact's non-empty numbers. It shows that menu at the corner of the control given to
 * the constructor. Each item's click handler records its own menu position in Select_Item, which
 * ShowTelephone reads once the menu returns, to take that item's text. With one number the menu is
 * skipped, and with none the call still returns OK with an empty number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsMobile.PocketOutlook;
using Microsoft.WindowsMobile.Forms;

namespace OmLauSetting
{
    class ContactDialog
    {
        /// <summary>
        /// Set only when ShowTelephone returns OK; holds the number without its two-character
        /// label.
        /// </summary>
        public string telephoneNumber;
        public string Name;
        /// <summary>
        /// Anchor control for the number menu, which is shown at its top-left corner.
        /// </summary>
        Control Menu_Control;
        /// <summary>
        /// Menu position of the chosen number; -1 means nothing has been chosen.
        /// </summary>
        int Select_Item;

        public ContactDialog(Control C)
        {
            Menu_Control = C;
        }

        /// <summary>
        /// 連絡帳から電話番号を取得する。
        /// </summary>
        /// <returns>DialogResult.OK で 電話番号を取得。
        /// 連絡先またはメニューをキャンセルした場合は DialogResult.Cancel 。</returns>
        public DialogResult ShowTelephone()
        {
            ChooseContactDialog ccd = new ChooseContactDialog();
            ccd.RequiredProperties = new ContactProperty[] { ContactProperty.AllPhone };
            ccd.Title = "電話番号選択";
            ccd.ChooseContactOnly = true;
            Select_Item = -1;
            if (ccd.ShowDialog() == DialogResult.OK)
            {
                Contact cont = ccd.SelectedContact;
                ContextMenu CMenu = new ContextMenu();
                MenuItem item = new MenuItem();
                // Nine fixed slots, one per phone property of the contact, each prefixed by a
                // two-character label.
                for (int i = 0; i < 9; i++)
                {
                    switch (i)
                    {
                        case 0: item.Text = "家:" + cont.HomeTelephoneNumber.ToString(); break;
                        case 1: item.Text = "家:" + cont.Home2TelephoneNumber.ToString(); break;
                        case 2: item.Text = "Ｐ:" + cont.RadioTelephoneNumber.ToString(); break;
                        case 3: item.Text = "携:" + cont.MobileTelephoneNumber.ToString(); break;
                        case 4: item.Text = "車:" + cont.CarTelephoneNumber.ToString(); break;
                        case 5: item.Text = "会:" + cont.CompanyTelephoneNumber.ToString(); break;
                        case 6: item.Text = "勤:" + cont.BusinessTelephoneNumber.ToString(); break;
                        case 7: item.Text = "勤:" + cont.Business2TelephoneNumber.ToString(); break;
                        case 8: item.Text = "秘:" + cont.AssistantTelephoneNumber.ToString(); break;
                    }
                    // Text longer than the two-character label means the number is not empty. Only
                    // then is the item kept and a fresh one made, so empty slots reuse the same
                    // item.
                    if (item.Text.Length > 2)
                    {
                        // The handler is chosen by the position the item is about to take. For
                        // example, if only the second home number and the mobile number exist,
                        // they get Click0 and Click1.
                        item.Click += Click_Of(CMenu.MenuItems.Count);
                        CMenu.MenuItems.Add(item);
                        item = new MenuItem();
                    }
                }
                if (CMenu.MenuItems.Count == 0)
                {
                    Name = cont.LastName + " " + cont.FirstName;
                    telephoneNumber = "";
                    return DialogResult.OK;
                }
                else if (CMenu.MenuItems.Count == 1)
                {
                    Select_Item = 0;
                }
                else
                {
                    CMenu.Show(Menu_Control, new System.Drawing.Point(0, 0));
                }
                // Still -1 after the menu means it was dismissed without a choice.
                if (Select_Item < 0)
                {
                    return DialogResult.Cancel;
                }
                Name = cont.LastName + " " + cont.FirstName;
                // Substring(2) drops the label, so "携:117" gives "117".
                telephoneNumber = CMenu.MenuItems[Select_Item].Text.Substring(2);
                return DialogResult.OK;
            }
            else
            {
                return DialogResult.Cancel;
            }
        }
        /// <summary>
        /// Maps a menu position 0 to 8 to its handler; any other value falls back to Click0, though
        /// at most nine items are ever built.
        /// </summary>
        EventHandler Click_Of(int index)
        {
            switch (index)
            {
                case 0: return new EventHandler(Click0);
                case 1: return new EventHandler(Click1);
                case 2: return new EventHandler(Click2);
                case 3: return new EventHandler(Click3);
                case 4: return new EventHandler(Click4);
                case 5: return new EventHandler(Click5);
                case 6: return new EventHandler(Click6);
                case 7: return new EventHandler(Click7);
                case 8: return new EventHandler(Click8);
            }
            return new EventHandler(Click0);
        }
        /// <summary>
        /// Click時に自分の配列番号を記録。
        /// </summary>
        void Click0(object sender, EventArgs e) { Select_Item = 0; }
        void Click1(object sender, EventArgs e) { Select_Item = 1; }
        void Click2(object sender, EventArgs e) { Select_Item = 2; }
        void Click3(object sender, EventArgs e) { Select_Item = 3; }
        void Click4(object sender, EventArgs e) { Select_Item = 4; }
        void Click5(object sender, EventArgs e) { Select_Item = 5; }
        void Click6(object sender, EventArgs e) { Select_Item = 6; }
        void Click7(object sender, EventArgs e) { Select_Item = 7; }
        void Click8(object sender, EventArgs e) { Select_Item = 8; }
    }
}
