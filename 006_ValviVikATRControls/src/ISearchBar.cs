/*
 * Commands a search bar acts on: paging, searching, clearing, plus a searchable flag.
 */
using System.Windows.Forms;

namespace ValviVik.ATR.Controls
{
    public interface ISearchBar
    {
        void PageUp();
        void PageDown();
        void Search();
        void ClearSearch();
        bool IsSearchable { get; }
    }
}
