using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Lists the employees the walk-through port counts as inside; Remove lets one out of the
    /// count (an employee who left without being seen).
    /// </summary>
    public class ActivePortEmployees : XtraUserControl, IHaveState
    {
        private readonly GridControl _grid = new GridControl();
        private readonly GridView _view;

        public ActivePortEmployees()
        {
            Name = "ActivePortEmployees";
            _view = ScreenLists.AddGrid(this, _grid, "Id", "Name", "TimeEntered");
            ScreenLists.AddButton(this, "Remove", Remove);
            Fill();
        }

        private static IEnumerable<IPortActiveEmployees> Ports
        {
            get { return MachineManager.GlobalManager.Machines.OfType<IPortActiveEmployees>(); }
        }

        private void Fill()
        {
            _grid.DataSource = Ports.SelectMany(p => p.GetEmployeesCurrentlyInsidePort()).ToList();
        }

        private void Remove()
        {
            var employee = _view.GetFocusedRow() as IActiveEmployee;
            if (employee == null) return;
            foreach (IPortActiveEmployees port in Ports.ToList())
                port.RemoveEmployeeInsidePort(employee.Id);
            Fill();
        }

        public UIController.States MyState
        {
            get { return UIController.States.PortEmployees; }
        }
    }
}
