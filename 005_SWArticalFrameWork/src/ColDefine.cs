/*
 * Holds the column names of each data table as nested enums, one per table, with each Ex enum
 * naming extra columns that sit beside those of the matching base enum.
 */
namespace SWArtical.FrameWork
{
	/// <summary>
	/// ColDefine 的摘要说明
	/// </summary>
	/// 
	public class ColDefine
	{

        #region 中文注解的表的列名
        /// <summary>
        /// No member is given a value, so members count from 0 in declared order: ID is 0 and
        /// UserID is 5, and inserting or reordering a member shifts every later number.
        /// </summary>
        public enum ColAnnounce
        {
            ID, Title, Contents, State, EditDate, UserID
        }

        public enum ColAnnounceEx
        {
            UserName
        }
        public enum ColArticals
        {
            ID, Title, Contents, Level2ID, ImageUrl, Hits, EditDate, UserID, State
        }

        /// <summary>
        /// These four names extend the columns listed in ColArticals.
        /// </summary>
        public enum ColArticalsEx
        {
            UserName, Level1Name, Level1ID, Level2Name
        }

        public enum ColFLinks
        {
            ID, SiteName, SiteUrl, MasterName, MasterEmail, MasterContact, LinkType, State, ApplyDate, ConfirmDate
        }
        

        public enum ColLMessage
        {
            ID, GuestName, Email, Message, State, EditDate
        }

        public enum ColLevel1
        {
            ID, Level1Name, ShowNo, State, EditDate
        }


        public enum ColLevel2
        {
            ID, Level2Name, Level1ID, ShowNo, State, EditDate, DDLName
        }
       

        public enum ColSettings
        {
            ID,KeyFlag,Contents
        }

        public enum ColUsers
        {
            ID, UserName, Password, Authority, State, EditDate, Alias
        }
        #endregion
       

	}

}
