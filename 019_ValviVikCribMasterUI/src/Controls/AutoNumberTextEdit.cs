/*
 * A DevExpress text editor that shows "*New*" in place of any negative integer; the static Attach
 * gives other TextEdits the same display rule.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;


namespace ValviVik.CribMaster.UI.Controls
{
    public class AutoNumberTextEdit : DevExpress.XtraEditors.TextEdit
    {
        public AutoNumberTextEdit()
        {
            if (!DesignMode)
                Attach(this);
        }
        public static void Attach(TextEdit edit)
        {
            edit.CustomDisplayText += new CustomDisplayTextEventHandler(AutoNumberTextEdit_CustomDisplayText);
        }

        public static void AutoNumberTextEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Only the shown text changes: -1 displays as "*New*" but the value stays -1, and
            // non-int values are left as they are.
            if (e.Value is int && (int)e.Value < 0)
                e.DisplayText = "*New*";
        }
    }
}
