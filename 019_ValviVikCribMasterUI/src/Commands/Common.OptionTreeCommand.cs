/*
 * Defines a command that hosts an option tree control, hands each created control the category
 * given at construction, and shows a bar item on the enclosing option page.
 */
using DevExpress.XtraBars;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.Commands
{
    public partial class Common
    {

        public class OptionTreeCommand : TabbedControlHostWithPermissions<OptionTreeControl>
        {
            public OptionTreeCommand(
                string commandName,
                OptionManager.CategoryType type, 
                string description) 
                : base(commandName, typeof(OptionPageControl), description)
            {
                // Stored so that every control this command creates later receives the same
                // category.
                CategoryType = type;
            }

            public OptionManager.CategoryType CategoryType { get; protected set; }

            public override void OnCreateControl(OptionTreeControl c)
            {
                // Call through to the base class so the ControlCreated delegate runs
                base.OnCreateControl(c);
                
                c.CategoryType = CategoryType;

                // The as-cast yields null when the control sits under any other parent, and the
                // bar item is then left unchanged.
                var optionPage = c.Parent as OptionPageControl;

                if (optionPage != null)
                {
                    optionPage.barEditItem1.Visibility = BarItemVisibility.Always;
                }
            }

        }
    }
}
