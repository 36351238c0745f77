using System.Drawing;
using System.Windows.Forms;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// Base of the wizard steps: a title bar on top, the description pane on the left and the
    /// step's work area on the right. The steps' designers fill these panels, so they are created
    /// here, before the derived InitializeComponent runs.
    /// </summary>
    public class InlookWizardStep : UserControl
    {
        #region Fields

        protected Panel pnlTop;
        protected Label lblTitle;
        protected Panel pnlDetailsPane;
        protected Panel pnlData;

        /// <summary>
        /// The wizard that shows this step; set by InlookWizard.AddStep.
        /// </summary>
        protected Form _OwnerWindow;

        /// <summary>
        /// Set by a step whose work failed; such a step keeps the user from moving on.
        /// </summary>
        protected bool _failureInStep;

        private bool _IsInitialized;

        #endregion

        #region Constructor

        public InlookWizardStep()
        {
            pnlTop = new Panel();
            lblTitle = new Label();
            pnlDetailsPane = new Panel();
            pnlData = new Panel();
            pnlTop.SuspendLayout();
            SuspendLayout();

            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Verdana", 9.75F, FontStyle.Bold);
            lblTitle.Location = new Point(8, 9);
            lblTitle.Name = "lblTitle";

            pnlTop.Controls.Add(lblTitle);
            pnlTop.BackColor = Color.White;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(765, 34);

            pnlDetailsPane.BackColor = Color.FloralWhite;
            pnlDetailsPane.Location = new Point(0, 34);
            pnlDetailsPane.Name = "pnlDetailsPane";
            pnlDetailsPane.Size = new Size(254, 374);

            pnlData.Location = new Point(254, 34);
            pnlData.Name = "pnlData";
            pnlData.Size = new Size(511, 374);

            BackColor = Color.FloralWhite;
            Controls.Add(pnlData);
            Controls.Add(pnlDetailsPane);
            Controls.Add(pnlTop);
            Size = new Size(765, 408);
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #region Public methods

        public Form OwnerWindow
        {
            get { return _OwnerWindow; }
            set { _OwnerWindow = value; }
        }

        /// <summary>
        /// Called each time the wizard shows the step: the first time it initializes the step,
        /// later it only reloads it.
        /// </summary>
        public void LoadStep()
        {
            if (!_IsInitialized)
            {
                _IsInitialized = true;
                InitStep();
            }
            else
            {
                ReloadStep();
            }
        }

        /// <summary>
        /// Checks the step's input when the user clicks Next; false keeps the step shown.
        /// </summary>
        public virtual bool ValidateCanMoveToNextStep()
        {
            return true;
        }

        /// <summary>
        /// Runs after a successful validation, before the next step is shown; false keeps the step
        /// shown.
        /// </summary>
        public virtual bool BeforeMoveToNextStep()
        {
            return true;
        }

        /// <summary>
        /// Asked each time the user moves on; a step that answers false is dropped from the wizard.
        /// </summary>
        public virtual bool ShouldShowStep()
        {
            return true;
        }

        #endregion

        #region Protected methods

        protected virtual void InitStep()
        {
        }

        protected virtual void ReloadStep()
        {
        }

        #endregion
    }
}
