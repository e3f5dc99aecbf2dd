// Works round a Mono 6.8 fault in DataGrid.LoadViewState: when the grid's own style was saved
// (the pages set DataGrid1.Height in code), Mono reads that saved style as the auto-generated
// columns and throws InvalidCastException on every post-back. web.config maps asp:DataGrid here.
using System.Web.UI;

namespace MonoFix
{
    public class DataGrid : System.Web.UI.WebControls.DataGrid
    {
        protected override void LoadViewState(object savedState)
        {
            object[] pieces = savedState as object[];
            object style = null;
            if (pieces != null && pieces.Length > 9)
            {
                style = pieces[9];
                pieces[9] = null;
            }
            base.LoadViewState(savedState);
            if (style != null) ((IStateManager)ControlStyle).LoadViewState(style);
        }
    }
}
