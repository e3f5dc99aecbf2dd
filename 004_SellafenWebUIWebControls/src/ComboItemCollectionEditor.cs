/*
 * Collection editor for combo items that lets the user select only one item in its list at a time.
 */
using System;
using System.Web.UI.Design;
using System.ComponentModel.Design;

namespace Sellafen.Web.UI.WebControls
{
	public class ComboItemCollectionEditor : CollectionEditor
	{
		public ComboItemCollectionEditor(Type type) : base(type) 
		{
		}

		protected override bool CanSelectMultipleInstances() 
		{
			return false;
		}
	}
}
