/*
 * Lets the user pick which kind of module a monitor is running and hands the pick back as an
 * EMonitorRunningModuleInformation value. The designer puts five radio buttons in one group box,
 * so only one can be checked, and Unknown starts checked. The OK button carries DialogResult.OK;
 * its Click handler maps the checked button to the enum, which callers read through
 * monitorRunningType once the dialog returns.
 */
using System;
using System.Windows.Forms;

namespace TORRALIN
{
    public partial class MonitorConnectionTypeSelection : Form
    {
        /// <summary>
        /// Changes only in the OK click handler, so a dialog closed any other way still reports
        /// UNIT_NOT_RESPONDING.
        /// </summary>
        EMonitorRunningModuleInformation _monitorRunningType = EMonitorRunningModuleInformation.UNIT_NOT_RESPONDING;

        //***************************************************************************
        //
        //  Public Variable definitions
        //
        //***************************************************************************
        public EMonitorRunningModuleInformation monitorRunningType
        {
            // Read-only; it holds the user's choice only after OK has been clicked.
            get { return this._monitorRunningType; }
        }

        //***************************************************************************
        //
        //  Public function definitions
        //
        //***************************************************************************
        /**
        **************************************************************************
        *  \brief Constructor
        *
        *************************************************************************/
        public MonitorConnectionTypeSelection()
        {
            // initilize the form data widgets
            InitializeComponent();
        }//MonitorConnectionTypeSelection

        //***************************************************************************
        //
        //  Private function definitions
        //
        //***************************************************************************
        #region "Private Function Declarations"

        /**************************************************************************
        *  \brief buttonMonitorSelect Event handler
        *
        *************************************************************************/
        private void buttonMonitorSelect_Click(object sender, EventArgs e)
        {
            // Unknown maps to the same value as the final fallback; the order of the other tests
            // does not matter because the group box lets only one button be checked.
            if (this.radioButtonUnknown.Checked == true)     
            {
                _monitorRunningType = EMonitorRunningModuleInformation.UNIT_NOT_RESPONDING;
            }
            else if (this.radioButtonUXIM.Checked == true)
            {
                _monitorRunningType = EMonitorRunningModuleInformation.UXIM;
            }
            else if (this.radioButtonUXTM.Checked == true)
            {
                _monitorRunningType = EMonitorRunningModuleInformation.UXTM;
            }
            else if (this.radioButtonUXIMe.Checked == true)
            {
                _monitorRunningType = EMonitorRunningModuleInformation.UXIME;
            }
            else if (this.radioButtonUXTMBootloader.Checked == true)
            {
                _monitorRunningType = EMonitorRunningModuleInformation.UXTM_BOOTLOADER;
            }
            else
            {
                // Reached only when no button is checked, which the default check on Unknown
                // normally prevents.
                _monitorRunningType = EMonitorRunningModuleInformation.UNIT_NOT_RESPONDING;
            }
        }
        #endregion "Private Function Declarations"

    }//MonitorConnectionTypeSelection
}//TORRALIN
