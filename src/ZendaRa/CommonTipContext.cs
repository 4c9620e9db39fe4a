namespace ZendaRa
{
    /// <summary>
    /// The common tip view: shows the text of a tip key, with the buttons its flags ask for.
    /// </summary>
    public class CommonTipContext : BaseContext
    {
        public string tipKey;
        public bool showConfirm;
        public bool showCancel;
        public bool showClose;

        public CommonTipContext(string tipKey, bool showConfirm, bool showCancel, bool showClose) : base(new UIType("View/Common/CommonTip"))
        {
            this.tipKey = tipKey;
            this.showConfirm = showConfirm;
            this.showCancel = showCancel;
            this.showClose = showClose;
        }
    }
}
