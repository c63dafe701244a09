/*
 * Builds a Windows Mobile settings form that assigns an action to each of 26 keys and can switch
 * what the left soft key starts. Each key has a ButtonKey object seeded from the OmLauncherStatic
 * defaults, and only one key is selected at a time. Change_Setting writes the edit fields into the
 * previously selected key and then loads the newly selected key into those same fields. Background
 * colors mark the selected key and every key whose ButtonKey reports a pending change, and
 * SetButtonColor refreshes the selected key after a field loses focus or is cut, pasted or
 * filtered. Save commits every key and revert reloads them all, while the left soft key menu
 * writes, backs up and restores executable and name values under the current user registry.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using Microsoft.WindowsMobile.PocketOutlook;

namespace OmLauSetting
{
	public class OmLauSetting : System.Windows.Forms.Form 
	{
		/// <summary>
		/// Number of assignable keys; indices 0 to 25 are shared by Buttons, Button_Of, the click
		/// handlers and the OLS tables indexed by key.
		/// </summary>
		private const int MaxButtonNumber = 26;
		/// <summary>
		/// Shared table object: Default_List seeds each key, ActionOf maps a combo index to an
		/// action kind, NameOf gives an action's caption text and IndicateOf a key's own label.
		/// </summary>
		private OmLauncherStatic OLS = new OmLauncherStatic();
		/// <summary>
		/// One settings object per key, indexed like Button_Of; this form calls Set_Setting,
		/// Get_Setting, IsUpdate, Regist_Setting and Reset on it.
		/// </summary>
		private ButtonKey[] Buttons = new ButtonKey[MaxButtonNumber];
		/// <summary>
		/// Index of the key whose settings are shown in the edit fields; -1 means none, so
		/// Change_Setting stores nothing before it loads the next key.
		/// </summary>
		private int ButtonNumber = -1;
		/// <summary>
		/// Background of the selected key when it has no pending change.
		/// </summary>
		private Color ACTIVE_B = Color.FromArgb(100,100,150);
		/// <summary>
		/// Background of an unselected key with a pending change; Save turns it back to Normal_B.
		/// </summary>
		private Color UPDATE_G = Color.FromArgb(0,200,0);
		/// <summary>
		/// Background of the selected key with a pending change; Save turns it into ACTIVE_B.
		/// </summary>
		private Color ACTIVE_UPDATE = Color.FromArgb(0,150,100);
		/// <summary>
		/// Default background, read in the constructor from a button that has not been colored yet.
		/// </summary>
		private Color Normal_B;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Button buttonSharp;
		private System.Windows.Forms.Button buttonASTERISK;
		private System.Windows.Forms.Button button0;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button buttonMulti;
		private System.Windows.Forms.Button buttonRight;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button buttonCenter;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Button buttonLeft;
		private System.Windows.Forms.TextBox textName;
		private System.Windows.Forms.Button Reference;
		private System.Windows.Forms.TextBox textArg;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox Action;
		private System.Windows.Forms.TextBox textPath;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.Button buttonLeftSoft;
		private System.Windows.Forms.Button buttonRightSoft;
		private System.Windows.Forms.Button buttonULeft;
		private System.Windows.Forms.Button buttonURight;
		private System.Windows.Forms.Button buttonDLeft;
		private System.Windows.Forms.Button buttonDRight;
		private System.Windows.Forms.Button buttonLBanded;
		private System.Windows.Forms.Button buttonRBanded;
		private System.Windows.Forms.MainMenu mainMenu2;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuCut;
		private System.Windows.Forms.MenuItem menuCopy;
		private System.Windows.Forms.MenuItem menuPaste;
		private System.Windows.Forms.MenuItem menuSearch;
		private System.Windows.Forms.MenuItem menuItem6;

		/// <summary>
		/// The code calls this with IntPtr.Zero as the context, passing 0 to close the input method
		/// and 1 to open it again.
		/// </summary>
		[DllImport("CoreDll.DLL")]
		private static extern int ImmSetOpenStatus(IntPtr hIMC, int fOpen);

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.buttonUp = new System.Windows.Forms.Button();
			this.buttonDown = new System.Windows.Forms.Button();
			this.buttonLeft = new System.Windows.Forms.Button();
			this.buttonRight = new System.Windows.Forms.Button();
			this.buttonCenter = new System.Windows.Forms.Button();
			this.buttonMulti = new System.Windows.Forms.Button();
			this.button0 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.button8 = new System.Windows.Forms.Button();
			this.button9 = new System.Windows.Forms.Button();
			this.buttonSharp = new System.Windows.Forms.Button();
			this.buttonASTERISK = new System.Windows.Forms.Button();
			this.textName = new System.Windows.Forms.TextBox();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuCut = new System.Windows.Forms.MenuItem();
			this.menuCopy = new System.Windows.Forms.MenuItem();
			this.menuPaste = new System.Windows.Forms.MenuItem();
			this.menuSearch = new System.Windows.Forms.MenuItem();
			this.Reference = new System.Windows.Forms.Button();
			this.textArg = new System.Windows.Forms.TextBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.Action = new System.Windows.Forms.ComboBox();
			this.textPath = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonLeftSoft = new System.Windows.Forms.Button();
			this.buttonRightSoft = new System.Windows.Forms.Button();
			this.buttonULeft = new System.Windows.Forms.Button();
			this.buttonURight = new System.Windows.Forms.Button();
			this.buttonDLeft = new System.Windows.Forms.Button();
			this.buttonDRight = new System.Windows.Forms.Button();
			this.buttonLBanded = new System.Windows.Forms.Button();
			this.buttonRBanded = new System.Windows.Forms.Button();
			this.mainMenu2 = new System.Windows.Forms.MainMenu();
			this.menuItem6 = new System.Windows.Forms.MenuItem();

			this.SuspendLayout();
			//
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			//
			// menuItem1
			// 
			this.menuItem1.Text = "保存";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			//
			// menuItem2
			//
			this.menuItem2.MenuItems.Add(this.menuItem5);
			this.menuItem2.MenuItems.Add(this.menuItem4);
			this.menuItem2.MenuItems.Add(this.menuItem6);
			this.menuItem2.MenuItems.Add(this.menuItem3);
			this.menuItem2.Text = "その他";
			//
			// menuItem3
			//
			this.menuItem3.Text = "左ソフトキー変更";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			//
			// menuItem5
			//
			this.menuItem5.Text = "終了";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			//
			// menuItem4
			//
			this.menuItem4.Text = "-";
			//
			// buttonUp
			// 
			this.buttonUp.Location = new System.Drawing.Point(88, 21);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size(62, 18);
			this.buttonUp.TabIndex = 4;
			this.buttonUp.Text = "↑";
			this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
			//
			// buttonDown
			// 
			this.buttonDown.Location = new System.Drawing.Point(88, 59);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size(62, 18);
			this.buttonDown.TabIndex = 10;
			this.buttonDown.Text = "↓";
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			//
			// buttonLeft
			// 
			this.buttonLeft.Location = new System.Drawing.Point(25, 40);
			this.buttonLeft.Name = "buttonLeft";
			this.buttonLeft.Size = new System.Drawing.Size(62, 18);
			this.buttonLeft.TabIndex = 6;
			this.buttonLeft.Text = "←";
			this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
			//
			// buttonRight
			// 
			this.buttonRight.Location = new System.Drawing.Point(151, 40);
			this.buttonRight.Name = "buttonRight";
			this.buttonRight.Size = new System.Drawing.Size(62, 18);
			this.buttonRight.TabIndex = 8;
			this.buttonRight.Text = "→";
			this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
			//
			// buttonCenter
			// 
			this.buttonCenter.Location = new System.Drawing.Point(88, 40);
			this.buttonCenter.Name = "buttonCenter";
			this.buttonCenter.Size = new System.Drawing.Size(62, 18);
			this.buttonCenter.TabIndex = 7;
			this.buttonCenter.Text = "○";
			this.buttonCenter.Click += new System.EventHandler(this.buttonCenter_Click);
			//
			// buttonMulti
			// 
			this.buttonMulti.Location = new System.Drawing.Point(10, 174);
			this.buttonMulti.Name = "buttonMulti";
			this.buttonMulti.Size = new System.Drawing.Size(72, 18);
			this.buttonMulti.TabIndex = 26;
			this.buttonMulti.Text = "Du";
			this.buttonMulti.Click += new System.EventHandler(this.buttonMulti_Click);
			//
			// button0
			// 
			this.button0.Location = new System.Drawing.Point(84, 155);
			this.button0.Name = "button0";
			this.button0.Size = new System.Drawing.Size(72, 18);
			this.button0.TabIndex = 24;
			this.button0.Text = "0";
			this.button0.Click += new System.EventHandler(this.button0_Click);
			//
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(10, 98);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(72, 18);
			this.button1.TabIndex = 14;
			this.button1.Text = "1";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			//
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(84, 98);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(72, 18);
			this.button2.TabIndex = 15;
			this.button2.Text = "2";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			//
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(158, 98);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(72, 18);
			this.button3.TabIndex = 16;
			this.button3.Text = "3";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			//
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(10, 117);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(72, 18);
			this.button4.TabIndex = 17;
			this.button4.Text = "4";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			//
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(84, 117);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(72, 18);
			this.button5.TabIndex = 18;
			this.button5.Text = "5";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			//
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(158, 117);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(72, 18);
			this.button6.TabIndex = 19;
			this.button6.Text = "6";
			this.button6.Click += new System.EventHandler(this.button6_Click);
			//
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(10, 136);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(72, 18);
			this.button7.TabIndex = 20;
			this.button7.Text = "7";
			this.button7.Click += new System.EventHandler(this.button7_Click);
			//
			// button8
			// 
			this.button8.Location = new System.Drawing.Point(84, 136);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(72, 18);
			this.button8.TabIndex = 21;
			this.button8.Text = "8";
			this.button8.Click += new System.EventHandler(this.button8_Click);
			//
			// button9
			// 
			this.button9.Location = new System.Drawing.Point(158, 136);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(72, 18);
			this.button9.TabIndex = 22;
			this.button9.Text = "9";
			this.button9.Click += new System.EventHandler(this.button9_Click);
			//
			// buttonSharp
			// 
			this.buttonSharp.Location = new System.Drawing.Point(158, 155);
			this.buttonSharp.Name = "buttonSharp";
			this.buttonSharp.Size = new System.Drawing.Size(72, 18);
			this.buttonSharp.TabIndex = 25;
			this.buttonSharp.Text = "#";
			this.buttonSharp.Click += new System.EventHandler(this.buttonSharp_Click);
			//
			// buttonASTERISK
			// 
			this.buttonASTERISK.Location = new System.Drawing.Point(10, 155);
			this.buttonASTERISK.Name = "buttonASTERISK";
			this.buttonASTERISK.Size = new System.Drawing.Size(72, 18);
			this.buttonASTERISK.TabIndex = 23;
			this.buttonASTERISK.Text = "＊";
			this.buttonASTERISK.Click += new System.EventHandler(this.buttonASTERISK_Click);
			//
			// textName
			// 
			this.textName.Location = new System.Drawing.Point(49, 199);
			this.textName.MaxLength = 256;
			this.textName.Name = "textName";
			this.textName.Size = new System.Drawing.Size(154, 21);
			this.textName.TabIndex = 28;
			this.textName.TabStop = false;
			this.textName.GotFocus += new System.EventHandler(this.textName_GetFocus);
			this.textName.LostFocus += new System.EventHandler(this.textName_LostFocus);
			//
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.Add(this.menuCut);
			this.contextMenu1.MenuItems.Add(this.menuCopy);
			this.contextMenu1.MenuItems.Add(this.menuPaste);
			this.contextMenu1.MenuItems.Add(this.menuSearch);
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			//
			// menuCut
			// 
			this.menuCut.Text = "切り取り";
			this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
			//
			// menuCopy
			// 
			this.menuCopy.Text = "コピー";
			this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
			//
			// menuPaste
			// 
			this.menuPaste.Text = "貼り付け";
			this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
			//
			// menuSearch
			// 
			this.menuSearch.Text = "名前検索";
			this.menuSearch.Click += new System.EventHandler(this.menuSearch_Click);
			//
			// Reference
			// 
			this.Reference.Location = new System.Drawing.Point(205, 199);
			this.Reference.Name = "Reference";
			this.Reference.Size = new System.Drawing.Size(25, 21);
			this.Reference.TabIndex = 29;
			this.Reference.TabStop = false;
			this.Reference.Text = "..";
			this.Reference.Click += new System.EventHandler(this.Reference_Click);
			//
			// textArg
			// 
			this.textArg.Location = new System.Drawing.Point(49, 245);
			this.textArg.MaxLength = 256;
			this.textArg.Name = "textArg";
			this.textArg.Size = new System.Drawing.Size(181, 21);
			this.textArg.TabIndex = 31;
			this.textArg.TabStop = false;
			this.textArg.GotFocus += new System.EventHandler(this.textArg_GetFocus);
			this.textArg.LostFocus += new System.EventHandler(this.textArg_LostFocus);
			//
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			//
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 224);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(39, 16);
			this.label1.Text = "パス";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 248);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(39, 19);
			this.label2.Text = "引数";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// Action
			// 
			this.Action.Items.Add("なし");
			this.Action.Items.Add("アプリケーションの起動");
			this.Action.Items.Add("短縮ダイヤル");
			this.Action.Items.Add("ボリューム  上げ");
			this.Action.Items.Add("ボリューム  下げ");
			this.Action.Items.Add("バックライト  上げ");
			this.Action.Items.Add("バックライト  下げ");
			this.Action.Items.Add("文字サイズ　大きく");
			this.Action.Items.Add("文字サイズ　小さく");
			this.Action.Items.Add("無線LAN   On/Off");
			this.Action.Items.Add("アクティブタスク変更");
			this.Action.Items.Add("タスク終了(選択)");
			this.Action.Items.Add("タスク終了(全て)");
			this.Action.Items.Add("画面オフ");
			this.Action.Items.Add("省電力モード");
			this.Action.Items.Add("再起動");
			this.Action.Items.Add("画面回転  縦");
			this.Action.Items.Add("画面回転  右");
			this.Action.Items.Add("画面回転  左");
			this.Action.Items.Add("画面回転  逆");
			this.Action.Items.Add("画面回転　縦⇔右");
			this.Action.Items.Add("画面回転　縦⇔左");
			this.Action.Location = new System.Drawing.Point(84, 174);
			this.Action.Name = "Action";
			this.Action.Size = new System.Drawing.Size(146, 22);
			this.Action.TabIndex = 27;
			this.Action.TabStop = false;
			this.Action.SelectedIndexChanged += new System.EventHandler(this.Action_SelectedIndexChanged);
			//
			// textPath
			// 
			this.textPath.Location = new System.Drawing.Point(49, 222);
			this.textPath.MaxLength = 256;
			this.textPath.Name = "textPath";
			this.textPath.Size = new System.Drawing.Size(181, 21);
			this.textPath.TabIndex = 30;
			this.textPath.TabStop = false;
			this.textPath.TextChanged += new System.EventHandler(this.textPath_TextChanged);
			this.textPath.GotFocus += new System.EventHandler(this.textPath_GetFocus);
			this.textPath.LostFocus += new System.EventHandler(this.textPath_LostFocus);
			//
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(10, 202);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(39, 16);
			this.label3.Text = "名前";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// buttonLeftSoft
			// 
			this.buttonLeftSoft.Location = new System.Drawing.Point(10, 1);
			this.buttonLeftSoft.Name = "buttonLeftSoft";
			this.buttonLeftSoft.Size = new System.Drawing.Size(72, 18);
			this.buttonLeftSoft.TabIndex = 1;
			this.buttonLeftSoft.Text = "LS";
			this.buttonLeftSoft.Click += new System.EventHandler(this.buttonLeftSoft_Click);
			//
			// buttonRightSoft
			// 
			this.buttonRightSoft.Location = new System.Drawing.Point(158, 1);
			this.buttonRightSoft.Name = "buttonRightSoft";
			this.buttonRightSoft.Size = new System.Drawing.Size(72, 18);
			this.buttonRightSoft.TabIndex = 2;
			this.buttonRightSoft.Text = "RS";
			this.buttonRightSoft.Click += new System.EventHandler(this.buttonRightSoft_Click);
			//
			// buttonULeft
			// 
			this.buttonULeft.Location = new System.Drawing.Point(25, 21);
			this.buttonULeft.Name = "buttonULeft";
			this.buttonULeft.Size = new System.Drawing.Size(62, 18);
			this.buttonULeft.TabIndex = 3;
			this.buttonULeft.Text = "┌";
			this.buttonULeft.Click += new System.EventHandler(this.buttonLeftTop_Click);
			//
			// buttonURight
			// 
			this.buttonURight.Location = new System.Drawing.Point(151, 21);
			this.buttonURight.Name = "buttonURight";
			this.buttonURight.Size = new System.Drawing.Size(62, 18);
			this.buttonURight.TabIndex = 5;
			this.buttonURight.Text = "┐";
			this.buttonURight.Click += new System.EventHandler(this.buttonURight_Click);
			//
			// buttonDLeft
			// 
			this.buttonDLeft.Location = new System.Drawing.Point(25, 59);
			this.buttonDLeft.Name = "buttonDLeft";
			this.buttonDLeft.Size = new System.Drawing.Size(62, 18);
			this.buttonDLeft.TabIndex = 9;
			this.buttonDLeft.Text = "└";
			this.buttonDLeft.Click += new System.EventHandler(this.buttonDLeft_Click);
			//
			// buttonDRight
			// 
			this.buttonDRight.Location = new System.Drawing.Point(151, 59);
			this.buttonDRight.Name = "buttonDRight";
			this.buttonDRight.Size = new System.Drawing.Size(62, 18);
			this.buttonDRight.TabIndex = 11;
			this.buttonDRight.Text = "┘";
			this.buttonDRight.Click += new System.EventHandler(this.buttonDRight_Click);
			//
			// buttonLBanded
			//
			this.buttonLBanded.Location = new System.Drawing.Point(10, 78);
			this.buttonLBanded.Name = "buttonLBanded";
			this.buttonLBanded.Size = new System.Drawing.Size(106, 18);
			this.buttonLBanded.TabIndex = 12;
			this.buttonLBanded.Text = "XcL";
			this.buttonLBanded.Click += new System.EventHandler(this.buttonLBanded_Click);
			//
			//buttonRBanded
			//
			this.buttonRBanded.Location = new System.Drawing.Point(124, 78);
			this.buttonRBanded.Name = "buttonRBanded";
			this.buttonRBanded.Size = new System.Drawing.Size(106, 18);
			this.buttonRBanded.TabIndex = 13;
			this.buttonRBanded.Text = "XcR";
			this.buttonRBanded.Click += new System.EventHandler(this.buttonRBanded_Click);
			//
			// menuItem6
			// 
			this.menuItem6.Text = "保存状態に戻す";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			//
			// OmLauSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Controls.Add(this.buttonRBanded); 
			this.Controls.Add(this.buttonLBanded); 
			this.Controls.Add(this.buttonDRight); 
			this.Controls.Add(this.buttonDLeft); 
			this.Controls.Add(this.buttonURight); 
			this.Controls.Add(this.buttonULeft); 
			this.Controls.Add(this.buttonRightSoft); 
			this.Controls.Add(this.buttonLeftSoft); 
			this.Controls.Add(this.Action); 
			this.Controls.Add(this.label2); 
			this.Controls.Add(this.label3); 
			this.Controls.Add(this.label1); 
			this.Controls.Add(this.Reference); 
			this.Controls.Add(this.textArg);
			this.Controls.Add(this.textPath);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.buttonSharp); 
			this.Controls.Add(this.buttonASTERISK); 
			this.Controls.Add(this.button0); 
			this.Controls.Add(this.button3); 
			this.Controls.Add(this.buttonMulti); 
			this.Controls.Add(this.buttonRight); 
			this.Controls.Add(this.button9); 
			this.Controls.Add(this.button6); 
			this.Controls.Add(this.button8); 
			this.Controls.Add(this.button5); 
			this.Controls.Add(this.button2); 
			this.Controls.Add(this.button7); 
			this.Controls.Add(this.buttonCenter); 
			this.Controls.Add(this.button4); 
			this.Controls.Add(this.buttonDown); 
			this.Controls.Add(this.button1); 
			this.Controls.Add(this.buttonUp); 
			this.Controls.Add(this.buttonLeft); 
			this.KeyPreview = true;
			this.Menu = this.mainMenu1;
			this.Name = "OmLauSetting";
			this.Text = "OmLauSetting";
			this.ResumeLayout(false);
		}
		#endregion

		public OmLauSetting()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// ButtonNumber is still -1 during this loop, so only the captions are set and no key
			// is colored yet.
			for(int N= 0; N < MaxButtonNumber; N++){
				Buttons[N] = new ButtonKey(OLS.Default_List[N]);
				SetButtonCaption(N, Buttons[N].IndexOf());
			}
			// Must be read before Change_Setting colors any button, so it captures the untouched
			// default color.
			Normal_B = buttonLeft.BackColor;
			// Key 18 is the left soft key button; because ButtonNumber is -1, this only loads that
			// key's settings into the fields and marks it as selected.
			Change_Setting(18);
		}

		private void Reference_Click(object sender, System.EventArgs e)
		{
			// The Reference button is visible only for A_EXECUTE and A_TELEPHONE, so anything other
			// than A_EXECUTE here means speed dial.
			if(OLS.ActionOf[Action.SelectedIndex] == OmLauncherStatic.A_EXECUTE){
				openFileDialog1.Filter = "実行ファイル (*.exe)|*.exe|全てのファイル (*.*)|*.*";

				if(openFileDialog1.ShowDialog() == DialogResult.OK){
					// The chosen file is split so that textPath holds the folder and textName the
					// file name; Change_Setting joins them back together with Path.Combine.
					textPath.Text = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
					textName.Text = System.IO.Path.GetFileName(openFileDialog1.FileName);
					SetButtonColor();
				}
			}else{
				// For speed dial, textPath receives the number and textName the contact name,
				// which matches how Change_Setting stores a speed dial entry as Path and Arg.
				ContactDialog dialog = new ContactDialog(textName);
				if(dialog.ShowTelephone() == DialogResult.OK){
					textPath.Text = dialog.telephoneNumber;
					textName.Text = dialog.Name;
					SetButtonColor();
				}
			}
		}

	  /*******************************************************
  	 * ボタン押下時処理
  	 *******************************************************/
		private void buttonLeft_Click(object sender, System.EventArgs e)
		{
			// Each handler passes its key's index, and Button_Of maps that same index back to the
			// control, so the two mappings must stay in step.
			Change_Setting(0);
		}
		private void buttonUp_Click(object sender, System.EventArgs e)
		{
			Change_Setting(1);
		}
		private void buttonRight_Click(object sender, System.EventArgs e)
		{
			Change_Setting(2);
		}
		private void buttonDown_Click(object sender, System.EventArgs e)
		{
			Change_Setting(3);
		}
		private void buttonCenter_Click(object sender, System.EventArgs e)
		{
			Change_Setting(4);
		}
		private void button1_Click(object sender, System.EventArgs e)
		{
			Change_Setting(5);
		}
		private void button2_Click(object sender, System.EventArgs e)
		{
			Change_Setting(6);
		}
		private void button3_Click(object sender, System.EventArgs e)
		{
			Change_Setting(7);
		}
		private void button4_Click(object sender, System.EventArgs e)
		{
			Change_Setting(8);
		}
		private void button5_Click(object sender, System.EventArgs e)
		{
			Change_Setting(9);
		}
		private void button6_Click(object sender, System.EventArgs e)
		{
			Change_Setting(10);
		}
		private void button7_Click(object sender, System.EventArgs e)
		{
			Change_Setting(11);
		}
		private void button8_Click(object sender, System.EventArgs e)
		{
			Change_Setting(12);
		}
		private void button9_Click(object sender, System.EventArgs e)
		{
			Change_Setting(13);
		}
		private void buttonASTERISK_Click(object sender, System.EventArgs e)
		{
			Change_Setting(14);
		}
		private void button0_Click(object sender, System.EventArgs e)
		{
			Change_Setting(15);
		}
		private void buttonSharp_Click(object sender, System.EventArgs e)
		{
			Change_Setting(16);
		}
		private void buttonMulti_Click(object sender, System.EventArgs e)
		{
			Change_Setting(17);
		}
		private void buttonLeftSoft_Click(object sender, System.EventArgs e)
		{
			Change_Setting(18);
		}
		private void buttonRightSoft_Click(object sender, System.EventArgs e)
		{
			Change_Setting(19);
		}
		private void buttonLeftTop_Click(object sender, System.EventArgs e)
		{
			Change_Setting(20);
		}
		private void buttonURight_Click(object sender, System.EventArgs e)
		{
			Change_Setting(21);
		}
		private void buttonDLeft_Click(object sender, System.EventArgs e)
		{
			Change_Setting(22);
		}
		private void buttonDRight_Click(object sender, System.EventArgs e)
		{
			Change_Setting(23);
		}
		private void buttonLBanded_Click(object sender, System.EventArgs e)
		{
			Change_Setting(24);
		}
		private void buttonRBanded_Click(object sender, System.EventArgs e)
		{
			Change_Setting(25);
		}
		private void Action_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A_EXECUTE shows path, name and argument with a file browser. A_TELEPHONE shows
			// number and name with a contact picker. Every other action needs no fields.
			if(OLS.ActionOf[Action.SelectedIndex] == OmLauncherStatic.A_EXECUTE){
				label1.Text = "パス";
				Reference.Visible = true;
				textName.Visible = true;
				textPath.Visible = true;
				textArg.Visible = true;
				label3.Visible = true;
				label1.Visible = true;
				label2.Visible = true;
			}else if(OLS.ActionOf[Action.SelectedIndex] == OmLauncherStatic.A_TELEPHONE){
				/* 短縮ダイヤル */
				label1.Text = "番号";
				Reference.Visible = true;
				textName.Visible = true;
				textPath.Visible = true;
				textArg.Visible = false;
				label3.Visible = true;
				label1.Visible = true;
				label2.Visible = false;
			}else{
				Reference.Visible = false;
				textName.Visible = false;
				textPath.Visible = false;
				textArg.Visible = false;
				label3.Visible = false;
				label1.Visible = false;
				label2.Visible = false;
			}
			// When this event is raised from inside Change_Setting, ButtonNumber already refers to
			// the new key while the fields still hold the old key's text; Change_Setting sets the
			// final color afterwards.
			SetButtonCaption(ButtonNumber, Action.SelectedIndex);
			SetButtonColor();
		}

		/*********************************
		 * メニュー選択時の処理
		 ********************************/
		// 保存処理
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Storing the current key first moves any unsaved field edits into its ButtonKey
			// before every key is registered; because Next equals ButtonNumber, the key stays
			// selected.
			Change_Setting(ButtonNumber);
			for(int i=0; i < MaxButtonNumber; i++){
				Buttons[i].Regist_Setting();
				// Only the pending-change colors are reset, each to its saved counterpart, so the
				// selected key keeps looking selected.
				if(Button_Of(i).BackColor == UPDATE_G){
					Button_Of(i).BackColor = Normal_B;
				}else if(Button_Of(i).BackColor == ACTIVE_UPDATE){
					Button_Of(i).BackColor = ACTIVE_B;
				}
			}
		}
		// 左キー設定
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			bool	k_on;
			string[] exec_name = new string[3];
			bool isChanged = false;

			// exec_name[0] receives the executable and exec_name[2] the name; k_on is true when
			// either value exists.
			k_on = Read_EXE(OmLauncherStatic.LEFTSOFTKEY, ref exec_name[0], ref exec_name[2]);

			// The comparison is case-sensitive, so a path that differs from MyEXEC only in letter
			// case counts as another program.
			if(string.Compare(exec_name[0],OmLauncherStatic.MyEXEC) != 0){
			// キー拡張時パスじゃないなら左ソフトキー変更
				if(MessageBox.Show("左ソフトキーを\"キー拡張\"にしますか","確認",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.Yes){
					Regist_EXE(OmLauncherStatic.LEFTSOFTKEY,OmLauncherStatic.MyEXEC,OmLauncherStatic.MyNAME);

					// The previous soft key is kept for restoring only when something was read.
					// Otherwise an older one is removed, so the restore branch later offers deletion.
					if(k_on){
						Regist_EXE(OmLauncherStatic.LEFTSOFTTMP,exec_name[0],exec_name[2]);
					}else{
						Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(OmLauncherStatic.LEFTSOFTTMP, false);
					}
					isChanged = true;
				}
			}else{
				// This branch is reached when the soft key already points at MyEXEC: a stored
				// backup is offered for restoring, and otherwise the user is offered removal of
				// both values.
				if(Read_EXE(OmLauncherStatic.LEFTSOFTTMP,ref exec_name[0],ref exec_name[2])){
				// 古い設定があるなら変更
					if(MessageBox.Show("左ソフトキーを\"" + exec_name[2] + "\"にしますか","確認",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.Yes){
						Regist_EXE(OmLauncherStatic.LEFTSOFTKEY,exec_name[0],exec_name[2]);
						isChanged = true;
					}
				}else{
					if(MessageBox.Show("左ソフトキー設定を削除しますか","確認",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.Yes){
						try{
							// Any exception here, including one from a missing key, is swallowed,
							// and isChanged is still set afterwards.
							Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(OmLauncherStatic.LEFTSOFTKEY,true);
							regkey.DeleteValue(OmLauncherStatic.LEFTSOFTEXEC, false);
							regkey.DeleteValue(OmLauncherStatic.LEFTSOFTNAME, false);
							regkey.Close();
						}catch{}
						isChanged = true;
					}
				}
			}
			if(isChanged){
				MessageBox.Show("設定が変更されました。Windowsの再起動後に有効になります","ソフトキー変更",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
			}
		}
		// 終了
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		// 保存状態に戻す
		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			// The selection is remembered and ButtonNumber is set to -1 so that the following
			// Change_Setting discards the field contents instead of storing them into the freshly
			// reset key.
			int resNumber = ButtonNumber;
			for(int N= 0; N < MaxButtonNumber; N++){
				Buttons[N].Reset();
				Button_Of(N).BackColor = Normal_B;
				SetButtonCaption(N, Buttons[N].IndexOf());
			}
			ButtonNumber = -1;
			Change_Setting(resNumber);
		}

		/********************************************************
		* ぼたん押下時動作
		********************************************************/
		private void Change_Setting(int Next)
		{
			// Moves the selection from ButtonNumber to Next: the fields are written into the old
			// key's ButtonKey and its color and caption are refreshed, then Next's settings are
			// loaded into the fields and Next gets a selected color. Next must lie between 0 and
			// 25, because Buttons[Next] is indexed without a check.
			int Index=0;
			string Path="", Arg="";

			if(0 <= ButtonNumber && ButtonNumber < MaxButtonNumber){
				Index = Action.SelectedIndex;

				// Speed dial keeps the number in Path and the name in Arg. Other actions join
				// folder and file into Path (for example \Windows and app.exe give
				// \Windows\app.exe) and keep the argument text in Arg.
				if(OLS.ActionOf[Index] == OmLauncherStatic.A_TELEPHONE){ // 短縮ダイヤル
					Arg = textName.Text;
					Path = textPath.Text;
				}else{
					// A folder or name with characters invalid in a path leaves Path empty, as the
					// loading below clears the fields.
					try{
						Path = System.IO.Path.Combine(textPath.Text, textName.Text);
					}catch(ArgumentException){}
					Arg = textArg.Text;
				}
				
				Buttons[ButtonNumber].Set_Setting(Index, Path, Arg);
				// When Next equals ButtonNumber, as on Save, the unselected colors are skipped
				// because the key is recolored as selected below.
				if(ButtonNumber != Next){
					if(Buttons[ButtonNumber].IsUpdate()){
						Button_Of(ButtonNumber).BackColor = UPDATE_G;
					}else{
						Button_Of(ButtonNumber).BackColor = Normal_B;
					}
				}
				
				SetButtonCaption(ButtonNumber, Buttons[ButtonNumber].IndexOf());
			}
			ButtonNumber = Next;
			Buttons[ButtonNumber].Get_Setting(ref Index, ref Path, ref Arg);
			// Assigning the index can raise Action_SelectedIndexChanged and, for speed dial,
			// textPath_TextChanged; the color set at the end of this method overrides whatever
			// those handlers set.
			Action.SelectedIndex = Index;

			// Loading mirrors the storing above; if the Path helpers throw, both the folder field
			// and the file field are cleared.
			if(OLS.ActionOf[Index] == OmLauncherStatic.A_TELEPHONE){
				textName.Text = Arg;
				textPath.Text = Path;
				textArg.Text = "";
			}else{
				try{
					textPath.Text = System.IO.Path.GetDirectoryName(Path);
					textName.Text = System.IO.Path.GetFileName(Path);
				}catch{
					textPath.Text = "";
					textName.Text = "";
				}
				textArg.Text = Arg;
			}
			if(Buttons[ButtonNumber].IsUpdate()){
				Button_Of(ButtonNumber).BackColor = ACTIVE_UPDATE;
			}else{
				Button_Of(ButtonNumber).BackColor = ACTIVE_B;
			}
		}

		/// <summary>
		/// Maps a key index to its control in the same order the click handlers use; any index
		/// outside 0 to 25 returns button0.
		/// </summary>
		private Button Button_Of(int Number)
		{
			switch(Number){
				case 0:
					return buttonLeft;
				case 1:
					return buttonUp;
				case 2:
					return buttonRight;
				case 3:
					return buttonDown;
				case 4:
					return buttonCenter;
				case 5:
					return button1;
				case 6:
					return button2;
				case 7:
					return button3;
				case 8:
					return button4;
				case 9:
					return button5;
				case 10:
					return button6;
				case 11:
					return button7;
				case 12:
					return button8;
				case 13:
					return button9;
				case 14:
					return buttonASTERISK;
				case 15:
					return button0;
				case 16:
					return buttonSharp;
				case 17:
					return buttonMulti;
				case 18:
					return buttonLeftSoft;
				case 19:
					return buttonRightSoft;
				case 20:
					return buttonULeft;
				case 21:
					return buttonURight;
				case 22:
					return buttonDLeft;
				case 23:
					return buttonDRight;
				case 24:
					return buttonLBanded;
				case 25:
					return buttonRBanded;
			}
			return button0;
		}

		/// <summary>
		/// The caption is the key's label from IndicateOf, followed by a space and the action name
		/// from NameOf when that name is not empty. Index here is a combo index, not a key index.
		/// </summary>
		private void SetButtonCaption(int ButtonNumber, int Index)
		{
			if(OLS.NameOf[Index].Length != 0){
				Button_Of(ButtonNumber).Text = OLS.IndicateOf[ButtonNumber] + " " + OLS.NameOf[Index];
			}else{
				Button_Of(ButtonNumber).Text = OLS.IndicateOf[ButtonNumber];
			}
			return;
		}

		/// <summary>
		/// Recolors only the selected key by asking its ButtonKey whether the current field values,
		/// arranged as Change_Setting would store them, differ; nothing is stored here.
		/// ButtonNumber must already be a valid key.
		/// </summary>
		private void SetButtonColor()
		{
			string Path = "";
			bool isUpdate;

			if(OLS.ActionOf[Action.SelectedIndex] == OmLauncherStatic.A_TELEPHONE){
				isUpdate = Buttons[ButtonNumber].IsUpdate(Action.SelectedIndex, textPath.Text, textName.Text);
			}else{
				// Invalid characters leave Path empty, as in Change_Setting.
				try{
					Path = System.IO.Path.Combine(textPath.Text, textName.Text);
				}catch(ArgumentException){}
				isUpdate = Buttons[ButtonNumber].IsUpdate(Action.SelectedIndex, Path, textArg.Text);
			}
			if(isUpdate){
				Button_Of(ButtonNumber).BackColor = ACTIVE_UPDATE;
			}else{
				Button_Of(ButtonNumber).BackColor = ACTIVE_B;
			}
		}

		/*********************************
		 * タッチスクリーンキーボード関係
		 ********************************/
		// コンテキストメニューポップアップ時
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			TextBox box = focusBox();

			// Indices 0 to 2 remain cut, copy and paste, because menuSearch is the only item that
			// is added or removed and it is always appended last.
			contextMenu1.MenuItems[0].Enabled = (box.SelectionLength > 0);
			contextMenu1.MenuItems[1].Enabled = (box.SelectionLength > 0);
			contextMenu1.MenuItems[2].Enabled = Clipboard.ContainsData(DataFormats.Text);
			// Name search is offered only in the speed dial name field, where it fills in the name
			// from the number in textPath.
			if(textName.Focused && OLS.ActionOf[Action.SelectedIndex] == OmLauncherStatic.A_TELEPHONE){
				/* 短縮ダイヤルの名称欄なら検索項目あり */
				if(!contextMenu1.MenuItems.Contains(menuSearch)){
					contextMenu1.MenuItems.Add(menuSearch);
				}
			}else{
				if(contextMenu1.MenuItems.Contains(menuSearch)){
					contextMenu1.MenuItems.Remove(menuSearch);
				}
			}
		}
		// コピー処理
		private void menuCopy_Click(object sender, System.EventArgs e)
		{
			TextBox box = focusBox();

			Clipboard.SetDataObject(box.SelectedText);
		}
		// カット処理
		private void menuCut_Click(object sender, System.EventArgs e)
		{
			TextBox box = focusBox();

			Clipboard.SetDataObject(box.SelectedText);
			// Replacing Text moves the caret, so the start position is saved and restored to where
			// the cut text was.
			int Point = box.SelectionStart;
			box.Text = box.Text.Remove(box.SelectionStart, box.SelectionLength);
			box.SelectionStart = Point;
			SetButtonColor();
		}
		// ペースト処理
		private void menuPaste_Click(object sender, System.EventArgs e)
		{
			TextBox box = focusBox();

			IDataObject obj = Clipboard.GetDataObject();
			// Assigning SelectedText inserts at the caret or replaces the selection; non-text
			// clipboard content is ignored, but the color is still refreshed.
			if(obj.GetDataPresent(DataFormats.Text, true)){
				box.SelectedText = obj.GetData(DataFormats.Text).ToString();
			}
			SetButtonColor();
		}
		// フォーカスのあるテキストボックスを取得
		private TextBox focusBox()
		{
			// When no field has focus, textName is returned, so the menu commands act on the name
			// field.
			if(textName.Focused){
				return textName;
			}else if(textPath.Focused){
				return textPath;
			}else if(textArg.Focused){
				return textArg;
			}
			return textName;
		}
		// 電話番号から名前検索
		private void menuSearch_Click(object sender, System.EventArgs e)
		{
			string number = textPath.Text;
			if(number.Length == 0){
				return;
			}
			textName.Text = "検索中";
			OutlookSession outlookSession = new OutlookSession();
			ContactCollection contacts = outlookSession.Contacts.Items;

			// 登録された電話番号の数だけ検索
			for(int i=0; i<9; i++){
				// The outer loop over the nine PhoneNumber fields encloses this loop over
				// contacts, so a mobile number match on any contact wins over a home number match
				// on an earlier contact. Each finished field appends a dot to the text as
				// progress.
				for(int N=0; N < contacts.Count; N++){
					// This is an exact string match, so the typed number must equal the stored
					// field character for character, separators included.
					if(PhoneNumber(contacts[N],i).CompareTo(number) == 0){
						textName.Text = (contacts[N].LastName + " " + contacts[N].FirstName);
						return;
					}
				}
				textName.Text += ".";
			}
			textName.Text = "登録無し";
		}
		private string PhoneNumber(Contact Item, int Index)
		{
			// Index 0 to 8 selects one of nine contact telephone fields in search priority order;
			// any other index falls back to the home number.
			switch(Index){
				case 0:
					return Item.MobileTelephoneNumber.ToString();
				case 1:
					return Item.RadioTelephoneNumber.ToString();
				case 2:
					return Item.HomeTelephoneNumber.ToString();
				case 3:
					return Item.CompanyTelephoneNumber.ToString();
				case 4:
					return Item.BusinessTelephoneNumber.ToString();
				case 5:
					return Item.Home2TelephoneNumber.ToString();
				case 6:
					return Item.CarTelephoneNumber.ToString();
				case 7:
					return Item.Business2TelephoneNumber.ToString();
				case 8:
					return Item.AssistantTelephoneNumber.ToString();
			}
			return Item.HomeTelephoneNumber.ToString();
		}
		// 名前処理
		private void textName_GetFocus(object sender, System.EventArgs e)
		{
			textName.ContextMenu = contextMenu1;
		}
		private void textName_LostFocus(object sender, System.EventArgs e)
		{
			textName.ContextMenu = null;
			// Leaving any of the three fields recomputes the selected key's color from the current
			// text.
			SetButtonColor();
		}
		// 電話番号入力処理
		private void textPath_GetFocus(object sender, System.EventArgs e)
		{
			if(OLS.ActionOf[Action.SelectedIndex] == OmLauncherStatic.A_TELEPHONE){
				ImmSetOpenStatus(IntPtr.Zero, 0); // LAT-KeyBoard
			}
			textPath.ContextMenu = contextMenu1;
		}
		private void textPath_LostFocus(object sender, System.EventArgs e)
		{
			// The input method is reopened on every focus loss, whatever the action, undoing the
			// close done on focus for speed dial.
			ImmSetOpenStatus(IntPtr.Zero, 1); // JPN-KeyBoard
			textPath.ContextMenu = null;
			SetButtonColor();
		}
		// 引数入力処理
		private void textArg_GetFocus(object sender, System.EventArgs e)
		{
			textArg.ContextMenu = contextMenu1;
		}
		private void textArg_LostFocus(object sender, System.EventArgs e)
		{
			textArg.ContextMenu = null;
			SetButtonColor();
		}

		/* テキスト変更時動作 */
		// 電話番号のテキストボックスは数字以外入れない
		private void textPath_TextChanged(object sender, System.EventArgs e)
		{
			// Only speed dial numbers are filtered; paths and file names keep every character.
			if(OLS.ActionOf[Action.SelectedIndex] != OmLauncherStatic.A_TELEPHONE){
				return;
			}

			// Point counts the characters kept before the caret. With 03-12 before the caret, 0312
			// remains, so Point is 4, and after stripping everything except digits, * and #, the
			// caret lands behind the same digit.
			int Point = System.Text.RegularExpressions.Regex.Replace(textPath.Text.Substring(0, textPath.SelectionStart),"[^0-9*#]","").Length;
			textPath.Text = System.Text.RegularExpressions.Regex.Replace(textPath.Text,"[^0-9*#]","");
			// The caret is put back after the characters kept before it, so typing continues in place.
			textPath.SelectionStart = Point;
			SetButtonColor();
		}


		/// <summary>
		/// Creates the key under the current user if it is missing and writes the executable and
		/// name values; failures are ignored, so callers cannot tell whether anything was written.
		/// </summary>
		void Regist_EXE(string Key, string L_Exec, string L_Name)
		{
			try{
				Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Key);
				if(regkey == null){
					return;
				}
				regkey.SetValue(OmLauncherStatic.LEFTSOFTEXEC,L_Exec);
				regkey.SetValue(OmLauncherStatic.LEFTSOFTNAME,L_Name);
				regkey.Flush();
				regkey.Close();
			}catch{
			}
		}
		/// <summary>
		/// Both outputs start empty, so a missing key or value yields empty strings. The method
		/// returns true when at least one of the two values was read, and a read error keeps
		/// whatever was read before it.
		/// </summary>
		bool Read_EXE(string Key, ref string L_Exec, ref string L_Name)
		{
			Microsoft.Win32.RegistryKey regkey;
			bool res = false;
			
			L_Exec = "";
			L_Name = "";

			regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Key);

			if(regkey != null){
				if(regkey.ValueCount != 0){
					try{
						string[] names = regkey.GetValueNames();
						for(int i=0;i < names.Length;i++){
							if(string.Compare(names[i],OmLauncherStatic.LEFTSOFTEXEC) == 0){
								L_Exec = (string)regkey.GetValue(names[i]);
								res = true;
							}else if(string.Compare(names[i],OmLauncherStatic.LEFTSOFTNAME) == 0){
								L_Name = (string)regkey.GetValue(names[i]);
								res = true;
							}
						}
					}catch{
					}
				}
				regkey.Close();
			}
			return res;
		}
	}
}
