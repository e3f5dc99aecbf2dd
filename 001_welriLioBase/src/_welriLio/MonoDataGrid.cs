// Work-around for Mono's DataGrid (web.config maps every <asp:DataGrid> to it): Mono saves the
// grid's style in slot 9 of its view state and reads that slot back as the auto-generated
// columns, so a post-back throws "Specified cast is not valid" once a page has set a style
// property such as Height after the grid's view state began tracking. This keeps the style
// state beside the grid's own and restores it after.
using System.Web.UI;

namespace _welriLio
{
    public class MonoDataGrid : System.Web.UI.WebControls.DataGrid
    {
        protected override object SaveViewState()
        {
            object[] state = base.SaveViewState() as object[];
            if (state == null || state.Length < 10 || state[9] == null) return state;
            object style = state[9];
            state[9] = null;
            return new Pair(state, style);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair pair = savedState as Pair;
            if (pair == null) { base.LoadViewState(savedState); return; }
            base.LoadViewState(pair.First);
            ((IStateManager)ControlStyle).LoadViewState(pair.Second);
        }
    }
}
