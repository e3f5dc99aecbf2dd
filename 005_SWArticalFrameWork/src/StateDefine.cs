/*
 * Lists the show and hide states and builds a two-column table from them.
 */
using System;
using System.Data;
namespace SWArtical.FrameWork
{
	public class StateDefine
	{
		
		
        #region 枚举 列表状态列表
        public enum State
		{
			显示=1,
			隐藏=2,
		}

		public static DataTable GetStateTable()
	    {
            DataTable dt=new DataTable();

            dt.Columns.Add("ID");
            dt.Columns.Add("Name");
		
			Array temp=Enum.GetValues(typeof(StateDefine.State));
		
            DataRow dr;
			for(int i=0;i<temp.Length;i++)
			{
				
				dr=dt.NewRow();
				dr["id"]=(int)temp.GetValue(i);
				// Each row pairs a state's number, such as 1, with the member itself, such as 显示;
				// "id" and "name" still reach the ID and Name columns.
				dr["name"]=temp.GetValue(i);

                

				dt.Rows.Add(dr);
			}
			
    
			return dt;
	    }
        #endregion
        
        
         
        
        
	}
}
