using System.IO;
using Xunit;
using Maticsoft.DBUtility;

public class LayersTests
{
    [Fact]
    public void SubjectRoundTripsThroughBllDalAndDbHelper()
    {
        DbHelperOleDb.connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(Browser.Web, "db", "OnlineDB.asax");
        _welriLio_Base.BLL.T_subject bll = new _welriLio_Base.BLL.T_subject();
        _welriLio_Base.Model.T_subject model = new _welriLio_Base.Model.T_subject();
        model.bh = "KM9901";
        model.name = "往返";
        model.dbname = "KM9901.asax";
        model.show = 1;
        model.topbh = "SUB002";
        bll.Add(model);

        model = bll.GetModel("KM9901");
        Assert.Equal("往返", model.name);
        model.name = "改后";
        model.RCount = 7;
        bll.Update(model);
        Assert.Equal(7, bll.GetModel("KM9901").RCount);
        Assert.Equal("改后", bll.GetList("dbname='KM9901.asax'").Tables[0].Rows[0]["name"]);

        bll.Delete("KM9901");
        Assert.Null(bll.GetModel("KM9901"));
    }
}
