using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static TorleRen.Utils.Enums;
using TorleRen.Client.Configuration.ConfigurationWizard;
using TorleRen.Outlook.Logic;
using TorleRen.Utils;
using TorleRen.Client.Configuration;

namespace TorleRen.Client.Controls
{
	/// <summary>
	/// Parent class for wizards.
	/// </summary>
	public class InlookWizard : Form
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="InlookWizard"/> class.
		/// </summary>
		public InlookWizard()
		{
			InitializeComponent();
				
			// Paint through an off-screen buffer so that swapping step controls in the main panel
			// does not flicker.
			SetStyle(	ControlStyles.UserPaint |
						ControlStyles.AllPaintingInWmPaint |
						ControlStyles.OptimizedDoubleBuffer, true );
			
			_steps = new List<InlookWizardStep>();
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Adds step to the wizard.
		/// </summary>
		/// <param name="step">The step.</param>
		public void AddStep( InlookWizardStep step )
		{
			// Each step gets a back-reference to this wizard before it is stored.
			step.OwnerWindow = this;
			_steps.Add( step );
		}

		#endregion



		/// <summary>
		/// Initializes the wizard.
		/// </summary>
		protected void Init()
		{
			// Call only after all AddStep calls. Index 0 must exist, so a wizard with no steps
			// throws ArgumentOutOfRangeException here.
			HandleNewStep();
		}

		/// <summary>
		/// Handles closing the wizard.
		/// </summary>
		protected virtual void HandleCloseWizard()
		{
		}

		#region Private methods

		/// <summary>
		/// Handles the Click event of the btnNext control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnNext_Click( object sender, EventArgs e )
		{
			// Validation runs before BeforeMoveToNextStep. If either returns false, the user stays
			// on the current step.
			if( !_steps[_iCurrentStep].ValidateCanMoveToNextStep() )
				return;

			if( !_steps[_iCurrentStep].BeforeMoveToNextStep() )
				return;

			// Hidden steps are collected first and removed afterwards, because removing from a
			// List while enumerating it with foreach throws InvalidOperationException. Removal is
			// permanent: a step that is hidden once never returns, and the indexes of later steps
			// shift down.
			List<InlookWizardStep> lstShouldNotShow = new List<InlookWizardStep>();

			foreach( InlookWizardStep step in _steps )
			{
				if( !step.ShouldShowStep() )
					lstShouldNotShow.Add( step );
			}

			foreach( InlookWizardStep step in lstShouldNotShow )
			{
				if( _steps.IndexOf( step ) <= _iCurrentStep )
					_iCurrentStep--;
				_steps.Remove( step );
			}
            

			// The check uses the count after removals. When no step remains after the current one,
			// Next acts as Finish.
			if( _iCurrentStep + 1 < _steps.Count )
			{
				_iCurrentStep++;
				HandleNewStep();
			}
			else
			{
				// Subclasses get their close handling before DialogResult is set and the form
				// closes.
				HandleCloseWizard();
                
                // Only the configuration wizard creates the quick configuration window when it
                // finishes.
                if(this is ConfigurationWizard)
                    AddInManager.Instance.QuickConfigWindow = new QuickConfiguration();
                    
				DialogResult = DialogResult.OK;
				Close();
			}

		}

		/// <summary>
		/// Handles the Click event of the btnBack control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnBack_Click( object sender, EventArgs e )
		{
			// On the first step Back does nothing.
			if( _iCurrentStep - 1 >= 0 )
			{
				_iCurrentStep--;
				HandleNewStep();
			}
		}

		/// <summary>
		/// Handles the Click event of the btnCancel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnCancel_Click( object sender, EventArgs e )
		{
			//If this is Configuration wizard, ask the user
			//to stay in InLook...
			if (this is ConfigurationWizard &&
				GlobalSettings.GeneralOptions.IsFirstTimeRun)
			{

				// Only a configuration wizard on its first run asks for confirmation. Answering No
				// keeps the wizard open.
				DialogResult result = InlookMessageBox.ShowYesNoMessageBox(ResourcesStrings.STOP_CONFIGURATION_WIZARD, this);

				if (result == DialogResult.No)
					return;
			}


			DialogResult = DialogResult.Cancel;
			Close();
		}

		#endregion

		#region InlookWizard buttons

		/// <summary>
		/// Enables or disables controls in InLookWizard.<br></br>
		/// When you need to disable buttons on the wizard, don't do that manually, use this function instead.
		/// </summary>
		/// <param name="enable">if set to <c>true</c> [enable].</param>
		public void EnableControls( bool enable )
		{
			// All three buttons are switched together. Visibility and the Next/Finish caption are
			// set separately, in HandleNewStep.
			btnCancel.Enabled = enable;
			btnNext.Enabled = enable;
			btnBack.Enabled = enable;
		}

		/// <summary>
		/// Handles the beginning of new step.
		/// </summary>
		private void HandleNewStep()
        {
			//Handle buttons to show/hide and enable/disable.
			pnlMain.Controls.Clear();

			// LoadStep runs every time a step is shown, including when the user returns to it with
			// Back.
			_steps[_iCurrentStep].LoadStep();
			pnlMain.Controls.Add( _steps[_iCurrentStep] );
			_steps[_iCurrentStep].Dock = DockStyle.Fill;

			//Wizard with one step.
			if( _steps.Count == 1 )
			{
				btnBack.Visible = false;
				btnCancel.Visible = true;
				btnNext.Visible = true;
				btnNext.Text = "Finish";
			}
			else if( _iCurrentStep + 1 == _steps.Count )
			{
				//This step is the last step in the wizard.
				btnBack.Visible = true;
				btnCancel.Visible = true;
				btnNext.Visible = true;
				btnNext.Text = "Finish";
			}
			else
			{
				//Wizard with two or more steps.
				btnBack.Visible = true;
				btnCancel.Visible = true;
				btnNext.Visible = true;
				btnNext.Text = "Next";
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#endregion

		#region Private Fields

		private List<InlookWizardStep> _steps;
		/// <summary>
		/// Starts at 0 and indexes _steps. It must stay in range after hidden steps are removed.
		/// </summary>
		private int _iCurrentStep;

		#endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel pnlTop;
		private FormHeader formHeader1;
		private System.Windows.Forms.Panel pnlBottom;
		private InlookButton btnBack;
		private InlookButton btnNext;
		private System.Windows.Forms.Panel pnlMain;
		/// <summary>
		/// Cancel button
		/// </summary>
		public InlookButton btnCancel;


		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InlookWizard));
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.pnlMain = new System.Windows.Forms.Panel();
			btnCancel = new InlookButton();
			btnBack = new InlookButton();
			btnNext = new InlookButton();
			formHeader1 = new FormHeader();
			pnlTop.SuspendLayout();
			pnlBottom.SuspendLayout();
			SuspendLayout();
			//
			// pnlTop
			//
			pnlTop.Controls.Add(formHeader1);
			pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			pnlTop.Location = new System.Drawing.Point(0, 0);
			pnlTop.Name = "pnlTop";
			pnlTop.Size = new System.Drawing.Size(759, 80);
			pnlTop.TabIndex = 0;
			//
			// pnlBottom
			//
			pnlBottom.Controls.Add(btnCancel);
			pnlBottom.Controls.Add(btnBack);
			pnlBottom.Controls.Add(btnNext);
			pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			pnlBottom.Location = new System.Drawing.Point(0, 488);
			pnlBottom.Name = "pnlBottom";
			pnlBottom.Size = new System.Drawing.Size(759, 35);
			pnlBottom.TabIndex = 4;
			//
			// pnlMain
			//
			pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlMain.Location = new System.Drawing.Point(0, 80);
			pnlMain.Name = "pnlMain";
			pnlMain.Size = new System.Drawing.Size(759, 408);
			pnlMain.TabIndex = 6;
			//
			// btnCancel
			//
			btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			btnCancel.BtnShape = InlookButtonEnums.BtnShape.Rectangle;
			btnCancel.BtnStyle = InlookButtonEnums.Style.NotSelected;
			btnCancel.Location = new System.Drawing.Point(675, 4);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 6;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// btnBack
			//
			btnBack.AdjustImageLocation = new System.Drawing.Point(0, 0);
			btnBack.BtnShape = InlookButtonEnums.BtnShape.Rectangle;
			btnBack.BtnStyle = InlookButtonEnums.Style.NotSelected;
			btnBack.Location = new System.Drawing.Point(513, 4);
			btnBack.Name = "btnBack";
			btnBack.Size = new System.Drawing.Size(75, 23);
			btnBack.TabIndex = 5;
			btnBack.Text = "< Back";
			btnBack.UseVisualStyleBackColor = true;
			btnBack.Click += new System.EventHandler(this.btnBack_Click);
			//
			// btnNext
			//
			btnNext.AdjustImageLocation = new System.Drawing.Point(0, 0);
			btnNext.BtnShape = InlookButtonEnums.BtnShape.Rectangle;
			btnNext.BtnStyle = InlookButtonEnums.Style.NotSelected;
			btnNext.Location = new System.Drawing.Point(594, 4);
			btnNext.Name = "btnNext";
			btnNext.Size = new System.Drawing.Size(75, 23);
			btnNext.TabIndex = 4;
			btnNext.Text = "Next >";
			btnNext.UseVisualStyleBackColor = true;
			btnNext.Click += new System.EventHandler(this.btnNext_Click);
			//
			// formHeader1
			//
			formHeader1.BackColor = System.Drawing.Color.FromArgb(15, 30, 53);
			formHeader1.Location = new System.Drawing.Point(0, 0);
			formHeader1.Margin = new System.Windows.Forms.Padding(0);
			formHeader1.Name = "formHeader1";
			formHeader1.RightPanelVisible = true;
			formHeader1.ShowNarrowMargins = false;
			formHeader1.Size = new System.Drawing.Size(759, 80);
			formHeader1.TabIndex = 0;
			//
			// InlookWizard
			//
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(759, 523);
			Controls.Add(pnlMain);
			Controls.Add(pnlBottom);
			Controls.Add(pnlTop);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "InlookWizard";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			pnlTop.ResumeLayout(false);
			pnlBottom.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion
	}
}
