using System;
using TorleRen.Client.Logic;
using TorleRen.Common;
using static TorleRen.Utils.Enums;

namespace TorleRen.Client.Grids.Domain
{
    /// <summary>
    /// The organizations the user sends most e-mail to, with a category picker per organization.
    /// </summary>
    public class TopEmailsRecipientsByDomain : BaseGrid
    {
        public TopEmailsRecipientsByDomain()
        {
            this.Name = "TopEmailsRecipientsByDomain";
        }

        public override void Init(AnalysisDetails settings, bool automaticCategoryUpdate)
        {
            _analysisType = AnalysisType.Email;
            _ruleApplyTo = RuleApplyTo.Domain;

            base.Init(settings, automaticCategoryUpdate);

            SetupGrid(this._data);
        }

        /// <summary>
        /// At most NumberOfResults rows, the largest first.
        /// </summary>
        public override void GetData(object settings)
        {
            AnalysisDetails details = settings as AnalysisDetails;
            this._data = TorleRenLogic.Instance().TopXEmailRecipientsByDomain(details.StartDate, details.EndDate, this._iNumberOfResults);
        }

        protected override void HandleSpecificGridUI()
        {
            if (this.dataGrid.Columns != null && this.dataGrid.Columns.Count > 0)
            {
                this.dataGrid.Columns["Name"].DisplayIndex = 0;
                this.dataGrid.Columns["Name"].HeaderText = UIUtils.ConvertDBColumnToAlias("Name");
                this.dataGrid.Columns["Number"].DisplayIndex = 1;
                this.dataGrid.Columns["Number"].HeaderText = UIUtils.ConvertDBColumnToAlias("Number");
                if (this.dataGrid.Columns.Contains("colCategoryPicker"))
                {
                    this.dataGrid.Columns["colCategoryPicker"].DisplayIndex = 2;
                }
            }
        }
    }
}
