using System.Windows.Forms;

namespace Zenvitor.AirPlayer
{
    public static class TrialHelper
    {
        /// <summary>
        /// Shows the trial dialog that fits: the SaaS reminder, the reminder while trial days are
        /// left, else the expired dialog. True when the user may go on (registered or evaluating).
        /// </summary>
        public static bool WarnTrial(Form form)
        {
            if (RegisterMgr.IsRegistered)
            {
                return true;
            }
            if (App.IsSaasCN)
            {
                return TrialReminderFormNew.WarnTrial(form);
            }
            if (RegisterMgr.TrialDaysLeft > 0)
            {
                return TrialReminderForm.WarnTrial(form);
            }
            return TrialExpiredForm.WarnExpired(form);
        }
    }
}
