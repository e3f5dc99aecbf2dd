using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;

namespace Sellafen.Web.UI.WebControls
{
	#region Assistance Helpers
	internal sealed class DataSourceHelper
	{
		/// <summary>
		/// Private constructor: only the static method is used.
		/// </summary>
		private DataSourceHelper() {}

		/// <summary>
		/// Resolves a bound source to the list to enumerate, or null if dataSource is null or is
		/// neither an IListSource nor IEnumerable. An empty or null dataMember selects the first
		/// member.
		/// </summary>
		internal static System.Collections.IEnumerable GetResolvedDataSource(object dataSource, string dataMember)
		{
            if (dataSource != null)
            {
                ///
                /// IListSource represents a list of items that "knows" whether or not it itself contains
                /// other lists (this under-the cover list you can also set with: GetList()).
                /// That is, you can bind a grid to an IListSource just as though it were one
                /// of the lists it contained.
                ///
                IListSource listSource = dataSource as IListSource;
                if (listSource != null)
                {
                    System.Collections.IList dataSourceList = listSource.GetList();
                    if (!listSource.ContainsListCollection)
                    {
                        return dataSourceList;
                    }

                    ///
                    /// ITypedList delegates the work of describing an object's schema to its children.
                    /// IListSource objects allow it, objects that aren't IListSource direcly
                    /// implement IList.
                    ///
                    if ((dataSourceList != null) && (dataSourceList is ITypedList))
                    {
                        ITypedList typedDataSourceList = (ITypedList)dataSourceList;
                        PropertyDescriptorCollection propDescriptorCollection = typedDataSourceList.GetItemProperties(new PropertyDescriptor[0]);
                        // A list collection that exposes no item properties offers no member to
                        // pick, so this is reported as an error rather than falling through.
                        if ((propDescriptorCollection == null) || (propDescriptorCollection.Count == 0))
                        {
                            throw new HttpException("DataMembers unavailable.");
                        }
                        PropertyDescriptor listAccessor = null;
                        if ((dataMember == null) || (dataMember.Length == 0))
                        {
                            listAccessor = propDescriptorCollection[0];
                        }
                        else
                        {
                            // Find is called with ignoreCase true, so the member name matches
                            // regardless of case.
                            listAccessor = propDescriptorCollection.Find(dataMember, true);
                        }
                        if (listAccessor != null)
                        {
                            // The member lists are read as property values of the first row, so
                            // this assumes dataSourceList holds at least one item.
                            object listItem = dataSourceList[0];
                            object underlyingList = listAccessor.GetValue(listItem);
                            if ((underlyingList != null) && (underlyingList is System.Collections.IEnumerable))
                            {
                                return (System.Collections.IEnumerable)underlyingList;
                            }
                        }
                        // Reached when the named member is missing or its value is null or not
                        // enumerable. With an empty dataMember the quoted name in the message is
                        // blank.
                        throw new HttpException(string.Format("DataMember \"{0}\" dose not exist.", dataMember));
                    }

                }
                // An IListSource that contains list collections but whose list is not an
                // ITypedList falls through to here.
                if (dataSource is System.Collections.IEnumerable)
                {
                    return (System.Collections.IEnumerable)dataSource;
                }
            }
            
			return null;
		}
	}
	#endregion
}
