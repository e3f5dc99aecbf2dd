/*
 * Holds one combo list entry as a text, a value and a selected flag, and round-trips those fields
 * through view state. The constructors chain downward, each supplying the next missing argument,
 * so every path ends in the three-argument one. Saving packs the fields into a Triplet in text,
 * value, selected order, and loading reads them back in that order.
 */
using System;
using System.ComponentModel;
using System.Web.UI;

namespace Sellafen.Web.UI.WebControls
{
    #region ComboItem

    [TypeConverter(typeof(ComboItemConverter))]
    [ControlBuilderAttribute(typeof(ComboItemControlBuilder))]
    [DesignTimeVisible(false)]
    public sealed class ComboItem : IStateManager
    {
        public ComboItem()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// The text doubles as the value, so new ComboItem("Red") has Text and Value both "Red".
        /// </summary>
        public ComboItem(string text)
            : this(text, text)
        {
        }

        public ComboItem(string text, string value)
            : this(text, value, false)
        {
        }

        public ComboItem(string text, string value, bool selected)
        {
            _text = text;
            _value = value;
            _selected = selected;
        }

        #region Properties

        private string _text = String.Empty;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        private string _value = String.Empty;

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private bool _selected = false;

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        #endregion

        #region IStateManager  Members

        private bool _IsTrackingViewState = false;

        void IStateManager.TrackViewState()
        {
            _IsTrackingViewState = true;
        }

        [Browsable(false)]
        bool IStateManager.IsTrackingViewState
        {
            get { return _IsTrackingViewState; }
        }

        /// <summary>
        /// The slot order must match the casts in LoadViewState.
        /// </summary>
        object IStateManager.SaveViewState()
        {
            return new Triplet(_text, _value, _selected);
        }

        void IStateManager.LoadViewState(object state)
        {
            // Null or non-Triplet state leaves the fields unchanged; a Triplet holding other types
            // makes the casts below throw.
            if (state != null && state is Triplet)
            {
                Triplet t = (Triplet)state;
                _text = (string)t.First;
                _value = (string)t.Second;
                _selected = (bool)t.Third;
            }
        }

        #endregion
    }

    #endregion
}
