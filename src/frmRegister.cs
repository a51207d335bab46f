/*
 * A trial and registration dialog: it shows how many evaluation days are left, offers buttons to
 * buy, continue or exit, and takes a license key to unlock the program. The caller constructs it
 * with the days already used and a tamper flag, then calls ShowTrialDialog. That call blocks until
 * the form closes and returns the registration field. Afterwards, GetExitRequested reports whether
 * the user chose Exit.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace XLDelete2
{
	internal sealed class frmRegister : Office2007Form
	{
		/// <summary>
		/// Holds the reg_code given to the constructor; it is internal, so code handed this form
		/// can read it.
		/// </summary>
		internal string evaluationData;

		/// <summary>
		/// Returned by ShowTrialDialog; the constructor sets it to null, so it stays null unless
		/// something else assigns it before the dialog closes.
		/// </summary>
		internal LicenseInfo registration;

		/// <summary>
		/// Set from the constructor argument and read by ShowTrialDialog to derive the
		/// remaining-day count.
		/// </summary>
		private int daysUsed;

		private IContainer components;

		private PanelEx panelEx1;

		private ButtonX btnExit;

		private ButtonX btnContinueTrial;

		private ButtonX btnBuyNow;

		private Panel panel1;

		private ProgressBarX prgUsage;

		private Label lblDays;

		private Label label4;

		private Label label2;

		private Label label3;

		private Label label7;

		private Label lblHeader;

		private LinkLabel linkLabel1;

		private PictureBox pictureBox1;

		private ButtonX btnRegister;

		internal TextBoxX txtKey;

		protected Label _keyLabel;

		private Label label5;

		private PictureBox pictureBox2;

		private Panel panel2;

		private Label label8;

		/// <summary>
		/// Only btnExit_Click sets this to true; the constructor resets it to false.
		/// </summary>
		private bool exitRequested;

		public bool GetExitRequested()
		{
			return this.exitRequested;
		}

		public void SetExitRequested(bool value)
		{
			this.exitRequested = value;
		}

		/// <summary>
		/// InitializeComponent must run first because ShowTrialDialog later writes to controls it
		/// creates. A tamper warning appears during construction, before the dialog itself is
		/// shown.
		/// </summary>
		public frmRegister(string reg_code, int days_used, bool tamper)
		{
			this.InitializeComponent();
			this.evaluationData = reg_code;
			this.daysUsed = days_used;
			this.registration = null;
			this.SetExitRequested(false);
			if (tamper)
			{
				// Forcing 30 used days makes the remaining-day count 0, so a tampered trial opens
				// as expired.
				this.daysUsed = 30;
				TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Invalid evaluation data.", "The evaluation data has been tampered with or the PC clock has been rolled back.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
			}
		}

		/// <summary>
		/// For example, 6 days used gives 10 remaining: the bar sits at 10 of 15, the count turns
		/// red, and Continue Trial stays enabled.
		/// </summary>
		public LicenseInfo ShowTrialDialog()
		{
			int num;
			// Remaining days are 16 minus days used, floored at 0. For example, 1 used gives 15
			// and 16 or more gives 0. The progress bar's Maximum is 15.
			if (this.daysUsed > 15)
			{
				num = 0;
			}
			else
			{
				num = 16 - this.daysUsed;
			}
			this.prgUsage.Value = num;
			this.lblDays.Text = num.ToString();
			// Turns the count red from 10 remaining days down to 0.
			if (num <= 10)
			{
				this.lblDays.ForeColor = Color.Red;
			}
			// On expiry, Continue Trial is disabled, so only Buy Now, Exit or unlocking remain.
			// The taller height also reveals the TrialPay offer placed below the 232-pixel client
			// area.
			if (num == 0)
			{
				((Control)this.btnContinueTrial).Enabled = false;
				((Control)this).Height = 324;
				this.lblHeader.Text = "Trial has expired!";
				TaskDialog.Show("Thank you for trying XL Delete", eTaskDialogIcon.NoEntry, "Your trial period has expired.", "You will need to purchase a license to continue using XL Delete.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
			}
			((Form)this).ShowDialog();
			return this.registration;
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Process.Start on a URL throws when no browser or handler can open it. The error is
			// shown instead of propagating out of the click handler.
			try
			{
				Process.Start("http://www.vendorsite.example");
			}
			catch (Exception ex)
			{
				TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Failed to launch default web browser.", "XL Delete was unable to load http://www.vendorsite.example using your default web browser.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
			}
		}

		/// <summary>
		/// Does the same as the link label, so clicking the picture also opens the vendor site.
		/// </summary>
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			try
			{
				Process.Start("http://www.vendorsite.example");
			}
			catch (Exception ex)
			{
				TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Failed to launch default web browser.", "XL Delete was unable to load http://www.vendorsite.example using your default web browser.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
			}
		}

		/// <summary>
		/// Opens the purchase page; the dialog stays open.
		/// </summary>
		private void btnBuyNow_Click(object sender, EventArgs e)
		{
			try
			{
				Process.Start("http://www.vendorsite.example/buynow.php");
			}
			catch (Exception ex)
			{
				TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Failed to launch default web browser.", "XL Delete was unable to load http://www.vendorsite.example/buynow.php using your default web browser.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
			}
		}

		/// <summary>
		/// Closes without changing exitRequested or registration, so the caller sees the same
		/// result as closing the window.
		/// </summary>
		private void btnContinueTrial_Click(object sender, EventArgs e)
		{
			((Form)this).Close();
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			// Lets the caller tell Exit apart from Continue Trial or closing the window, since
			// both of those leave the flag false.
			this.SetExitRequested(true);
			((Form)this).Close();
		}

		/// <summary>
		/// Checks run in order, and each later check runs only when the earlier ones pass.
		/// </summary>
		private void btnRegister_Click(object sender, EventArgs e)
		{
			// An empty key is rejected before any validation call is made.
			if (string.IsNullOrEmpty(((Control)this.txtKey).Text))
			{
				TaskDialog.Show("Registration Error", eTaskDialogIcon.Information2, "The license key is empty.", "Please enter a valid license key.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
			}
			else if (WipeHelpers.smethod_255(this))
			{
				TaskDialog.Show("Registration Error", eTaskDialogIcon.Information2, "The license key is invalid.", "The license key you entered is invalid.  Please verify that you entered the correct key or try to copy and paste from the registration email.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
			}
			else if (WipeHelpers.smethod_57(this))
			{
				TaskDialog.Show("Registered Successfully", eTaskDialogIcon.CheckMark, "The program is now unlocked!", "All trial restrictions have been removed.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
				((Form)this).Close();
			}
		}

		/// <summary>
		/// Opens the TrialPay store page for the offer that is visible only after the expired-trial
		/// resize.
		/// </summary>
		private void pictureBox2_Click(object sender, EventArgs e)
		{
			try
			{
				Process.Start("http://www.trialpay.com/stores/vendorstore/xldelete?tid=YOUR_TRIALPAY_TID");
			}
			catch (Exception ex)
			{
				TaskDialog.Show("Error", eTaskDialogIcon.Stop, "Failed to launch default web browser.", "XL Delete was unable to load http://www.vendorsite.example using your default web browser.", eTaskDialogButton.Ok, eTaskDialogBackgroundColor.Default);
			}
		}

		/// <summary>
		/// Owned components are released first, and base disposal runs even if that throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Builds every control inside panelEx1, which fills the form. Layout is suspended while
		/// properties are set and resumed at the end, so the form lays out once. The progress bar's
		/// end labels, 0 and 15, match its Maximum of 15.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmRegister));
			this.panelEx1 = new PanelEx();
			this.btnRegister = new ButtonX();
			this.txtKey = new TextBoxX();
			this._keyLabel = new Label();
			this.label5 = new Label();
			this.pictureBox2 = new PictureBox();
			this.panel2 = new Panel();
			this.label8 = new Label();
			this.panel1 = new Panel();
			this.prgUsage = new ProgressBarX();
			this.lblDays = new Label();
			this.label4 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label7 = new Label();
			this.lblHeader = new Label();
			this.linkLabel1 = new LinkLabel();
			this.pictureBox1 = new PictureBox();
			this.btnExit = new ButtonX();
			this.btnContinueTrial = new ButtonX();
			this.btnBuyNow = new ButtonX();
			((Control)this.panelEx1).SuspendLayout();
			((ISupportInitialize)this.pictureBox2).BeginInit();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			((Control)this).SuspendLayout();
			this.panelEx1.CanvasColor = SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			((Control)this.panelEx1).Controls.Add((Control)this.btnRegister);
			((Control)this.panelEx1).Controls.Add((Control)this.txtKey);
			((Control)this.panelEx1).Controls.Add((Control)this._keyLabel);
			((Control)this.panelEx1).Controls.Add((Control)this.label5);
			((Control)this.panelEx1).Controls.Add((Control)this.pictureBox2);
			((Control)this.panelEx1).Controls.Add((Control)this.panel2);
			((Control)this.panelEx1).Controls.Add((Control)this.label8);
			((Control)this.panelEx1).Controls.Add((Control)this.panel1);
			((Control)this.panelEx1).Controls.Add((Control)this.prgUsage);
			((Control)this.panelEx1).Controls.Add((Control)this.lblDays);
			((Control)this.panelEx1).Controls.Add((Control)this.label4);
			((Control)this.panelEx1).Controls.Add((Control)this.label2);
			((Control)this.panelEx1).Controls.Add((Control)this.label3);
			((Control)this.panelEx1).Controls.Add((Control)this.label7);
			((Control)this.panelEx1).Controls.Add((Control)this.lblHeader);
			((Control)this.panelEx1).Controls.Add((Control)this.linkLabel1);
			((Control)this.panelEx1).Controls.Add((Control)this.pictureBox1);
			((Control)this.panelEx1).Controls.Add((Control)this.btnExit);
			((Control)this.panelEx1).Controls.Add((Control)this.btnContinueTrial);
			((Control)this.panelEx1).Controls.Add((Control)this.btnBuyNow);
			((Control)this.panelEx1).Dock = DockStyle.Fill;
			((Control)this.panelEx1).Location = new Point(0, 0);
			((Control)this.panelEx1).Name = "panelEx1";
			((Control)this.panelEx1).Size = new Size(553, 232);
			this.panelEx1.Style.Alignment = StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			((Control)this.panelEx1).TabIndex = 0;
			((Control)this.btnRegister).AccessibleRole = AccessibleRole.PushButton;
			this.btnRegister.CallBasePaintBackground = true;
			this.btnRegister.ColorTable = eButtonColor.Office2007WithBackground;
			this.btnRegister.Image = WipeHelpers.GetRegisterButtonImage();
			((Control)this.btnRegister).Location = new Point(414, 183);
			((Control)this.btnRegister).Name = "btnRegister";
			((Control)this.btnRegister).Size = new Size(129, 37);
			((Control)this.btnRegister).TabIndex = 38;
			((Control)this.btnRegister).Text = "        Unlock";
			this.btnRegister.TextAlignment = eButtonTextAlignment.Left;
			((Control)this.btnRegister).Click += new EventHandler(btnRegister_Click);
			this.txtKey.Border.Class = "TextBoxBorder";
			this.txtKey.Border.CornerType = eCornerType.Square;
			((Control)this.txtKey).Location = new Point(77, 190);
			((Control)this.txtKey).Name = "txtKey";
			((Control)this.txtKey).Size = new Size(317, 20);
			((Control)this.txtKey).TabIndex = 37;
			this._keyLabel.AutoSize = true;
			this._keyLabel.ImeMode = ImeMode.NoControl;
			this._keyLabel.Location = new Point(3, 190);
			this._keyLabel.Name = "_keyLabel";
			this._keyLabel.Size = new Size(68, 13);
			this._keyLabel.TabIndex = 36;
			this._keyLabel.Text = "License Key:";
			this._keyLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.label5.Location = new Point(167, 244);
			this.label5.Name = "label5";
			this.label5.Size = new Size(376, 52);
			this.label5.TabIndex = 35;
			this.label5.Text = "Get XL Delete for FREE! We've partnered with TrialPay to offer XL Delete for free. All you have to do is buy or try any product from one of our partners. Click on the TrialPay image to learn more.";
			this.pictureBox2.Cursor = Cursors.Hand;
			this.pictureBox2.Image = (Image)componentResourceManager.GetObject("pictureBox2.Image");
			this.pictureBox2.Location = new Point(17, 244);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new Size(144, 44);
			this.pictureBox2.TabIndex = 34;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new EventHandler(pictureBox2_Click);
			this.panel2.BackColor = Color.Black;
			this.panel2.Location = new Point(-25, 232);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(596, 4);
			this.panel2.TabIndex = 33;
			this.label8.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label8.Location = new Point(3, 159);
			this.label8.Name = "label8";
			this.label8.Size = new Size(538, 20);
			this.label8.TabIndex = 32;
			this.label8.Text = "Already have a license key? Enter it below to unlock the full version!";
			this.panel1.BackColor = Color.Black;
			this.panel1.Location = new Point(-3, 151);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(596, 4);
			this.panel1.TabIndex = 31;
			((BaseItemControl)this.prgUsage).BackgroundStyle.Class = "";
			((BaseItemControl)this.prgUsage).BackgroundStyle.CornerType = eCornerType.Square;
			((Control)this.prgUsage).Location = new Point(129, 100);
			this.prgUsage.Maximum = 15;
			((Control)this.prgUsage).Name = "prgUsage";
			((Control)this.prgUsage).Size = new Size(265, 23);
			((Control)this.prgUsage).TabIndex = 30;
			((Control)this.prgUsage).Text = "progressBarX1";
			this.lblDays.AutoSize = true;
			this.lblDays.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblDays.Location = new Point(305, 128);
			this.lblDays.Name = "lblDays";
			this.lblDays.Size = new Size(24, 16);
			this.lblDays.TabIndex = 27;
			this.lblDays.Text = "15";
			this.label4.AutoSize = true;
			this.label4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label4.Location = new Point(181, 128);
			this.label4.Name = "label4";
			this.label4.Size = new Size(131, 13);
			this.label4.TabIndex = 26;
			this.label4.Text = "Trial Days Remaining:";
			this.label2.AutoSize = true;
			this.label2.Location = new Point(129, 84);
			this.label2.Name = "label2";
			this.label2.Size = new Size(13, 13);
			this.label2.TabIndex = 24;
			this.label2.Text = "0";
			this.label3.AutoSize = true;
			this.label3.Location = new Point(375, 84);
			this.label3.Name = "label3";
			this.label3.Size = new Size(19, 13);
			this.label3.TabIndex = 25;
			this.label3.Text = "15";
			this.label7.Location = new Point(129, 28);
			this.label7.Name = "label7";
			this.label7.Size = new Size(265, 52);
			this.label7.TabIndex = 29;
			this.label7.Text = "You may evaluate this program for 15 days.  You must purchase a license to continue using it afterwards.  Order online today. ONLY $29.95.";
			this.lblHeader.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblHeader.Location = new Point(129, 4);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new Size(265, 16);
			this.lblHeader.TabIndex = 28;
			this.lblHeader.Text = "Thank you for trying XL Delete. ";
			this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Cursor = Cursors.Hand;
			this.linkLabel1.Location = new Point(3, 126);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new Size(120, 13);
			this.linkLabel1.TabIndex = 23;
			((Label)this.linkLabel1).TabStop = true;
			this.linkLabel1.Text = "www.vendorsite.example";
			this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked);
			this.pictureBox1.BackColor = Color.Transparent;
			this.pictureBox1.Cursor = Cursors.Hand;
			this.pictureBox1.Image = WipeHelpers.GetRegisterPicture();
			this.pictureBox1.Location = new Point(3, 3);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(120, 120);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new EventHandler(pictureBox1_Click);
			((Control)this.btnExit).AccessibleRole = AccessibleRole.PushButton;
			this.btnExit.CallBasePaintBackground = true;
			this.btnExit.ColorTable = eButtonColor.Office2007WithBackground;
			this.btnExit.Image = WipeHelpers.GetExitButtonImage();
			((Control)this.btnExit).Location = new Point(414, 94);
			((Control)this.btnExit).Name = "btnExit";
			((Control)this.btnExit).Size = new Size(129, 37);
			((Control)this.btnExit).TabIndex = 2;
			((Control)this.btnExit).Text = "        Exit";
			this.btnExit.TextAlignment = eButtonTextAlignment.Left;
			((Control)this.btnExit).Click += new EventHandler(btnExit_Click);
			((Control)this.btnContinueTrial).AccessibleRole = AccessibleRole.PushButton;
			this.btnContinueTrial.CallBasePaintBackground = true;
			this.btnContinueTrial.ColorTable = eButtonColor.Office2007WithBackground;
			this.btnContinueTrial.Image = WipeHelpers.GetContinueTrialButtonImage();
			((Control)this.btnContinueTrial).Location = new Point(414, 51);
			((Control)this.btnContinueTrial).Name = "btnContinueTrial";
			((Control)this.btnContinueTrial).Size = new Size(129, 37);
			((Control)this.btnContinueTrial).TabIndex = 1;
			((Control)this.btnContinueTrial).Text = " Continue Trial";
			this.btnContinueTrial.TextAlignment = eButtonTextAlignment.Left;
			((Control)this.btnContinueTrial).Click += new EventHandler(btnContinueTrial_Click);
			((Control)this.btnBuyNow).AccessibleRole = AccessibleRole.PushButton;
			this.btnBuyNow.CallBasePaintBackground = true;
			this.btnBuyNow.ColorTable = eButtonColor.Office2007WithBackground;
			this.btnBuyNow.Image = WipeHelpers.GetBuyNowButtonImage();
			((Control)this.btnBuyNow).Location = new Point(414, 8);
			((Control)this.btnBuyNow).Name = "btnBuyNow";
			((Control)this.btnBuyNow).Size = new Size(129, 37);
			((Control)this.btnBuyNow).TabIndex = 0;
			((Control)this.btnBuyNow).Text = "     Buy Now";
			this.btnBuyNow.TextAlignment = eButtonTextAlignment.Left;
			((Control)this.btnBuyNow).Click += new EventHandler(btnBuyNow_Click);
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			((Form)this).ClientSize = new Size(553, 232);
			((Control)this).Controls.Add((Control)this.panelEx1);
			this.DoubleBuffered = true;
			((Form)this).FormBorderStyle = FormBorderStyle.FixedSingle;
			((Form)this).Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			((Form)this).MaximizeBox = false;
			((Form)this).MinimizeBox = false;
			((Control)this).Name = "frmRegister";
			((Form)this).StartPosition = FormStartPosition.CenterScreen;
			((Control)this).Text = "Register XL Delete";
			((Control)this.panelEx1).ResumeLayout(false);
			((Control)this.panelEx1).PerformLayout();
			((ISupportInitialize)this.pictureBox2).EndInit();
			((ISupportInitialize)this.pictureBox1).EndInit();
			((Control)this).ResumeLayout(false);
		}
	}
}
