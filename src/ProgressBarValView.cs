/*
 * Holds the display state of a conversion progress screen for WPF data binding: an overall
 * progress bar, a second bar paired with a name label, a button's text and cancel flag, and the
 * window cursor. Every property setter stores its value and then raises PropertyChanged with that
 * property's own name, so any bound control re-reads it. Callers set all values; nothing here
 * validates, clamps or relates one property to another.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Input;
// http://stackoverflow.com/questions/13534212/inotifypropertychanged-binding-carried-out-with-different-threads
// http://stackoverflow.com/questions/17137147/when-wpf-modify-property-in-ui-thread-but-modified-properties-not-receive-change
// http://stackoverflow.com/questions/856730/how-to-update-wpf-textbox-from-a-pure-non-ui-thread
// http://stackoverflow.com/questions/17536543/change-progress-bar-value-with-mvvm
namespace RA3100FileConverterWPF

{
    public class ProgressBarValView : INotifyPropertyChanged
    {

        /// <summary>
        /// Range and position of the overall bar; nothing checks that the value lies between
        /// minimum and maximum, so callers must keep the three consistent.
        /// </summary>
        private int _ProBarWholeValue;
        private int _ProBarWholeMinimum;
        private int _ProBarWholeMaximum;

        private String _LabelName;

        /// <summary>
        /// Range and position of the second bar, which is shown next to the name held in LabelName.
        /// </summary>
        private int _ProBarNameValue;
        private int _ProBarNameMinimum;
        private int _ProBarNameMaximum;

        private String _ButtonText;
        /// <summary>
        /// Backs ButtonCancel; it starts false and changes only when a caller sets it.
        /// </summary>
        private Boolean _ButtonCancel;

        /// <summary>
        /// Starts null until a caller assigns a cursor.
        /// </summary>
        private Cursor _WindowCursor;

        public event PropertyChangedEventHandler PropertyChanged;

        public int ProBarWholeValue
        {
            get { return _ProBarWholeValue; }
            set
            {
                _ProBarWholeValue = value;
                // The string must match the property name exactly, or bound controls will not
                // refresh; the event fires on every set, even when the value is unchanged.
                OnPropertyChanged("ProBarWholeValue");
            }
        }

        public int ProBarWholeMinimum
        {
            get { return _ProBarWholeMinimum; }
            set
            {
                _ProBarWholeMinimum = value;
                OnPropertyChanged("ProBarWholeMinimum");
            }
        }

        public int ProBarWholeMaximum
        {
            get { return _ProBarWholeMaximum; }
            set
            {
                _ProBarWholeMaximum = value;
                OnPropertyChanged("ProBarWholeMaximum");
            }
        }

        public String LabelName
        {
            get { return _LabelName; }
            set
            {
                _LabelName = value;
                OnPropertyChanged("LabelName");
            }
        }

        public int ProBarNameValue
        {
            get { return _ProBarNameValue; }
            set
            {
                _ProBarNameValue = value;
                OnPropertyChanged("ProBarNameValue");
            }
        }

        public int ProBarNameMinimum
        {
            get { return _ProBarNameMinimum; }
            set
            {
                _ProBarNameMinimum = value;
                OnPropertyChanged("ProBarNameMinimum");
            }
        }

        public int ProBarNameMaximum
        {
            get { return _ProBarNameMaximum; }
            set
            {
                _ProBarNameMaximum = value;
                OnPropertyChanged("ProBarNameMaximum");
            }
        }

        public String ButtonText
        {
            get { return _ButtonText; }
            set
            {
                _ButtonText = value;
                OnPropertyChanged("ButtonText");
            }
        }

        public Boolean ButtonCancel
        {
            get { return _ButtonCancel; }
            set
            {
                _ButtonCancel = value;
                OnPropertyChanged("ButtonCancel");
            }
        }

        public Cursor WindowCursor
        {
             get { return _WindowCursor; }
             set
            {
                _WindowCursor = value;
                OnPropertyChanged("WindowCursor");
            }
        }


        /// <summary>
        /// Raises PropertyChanged for the given property name and does nothing while no handler is
        /// attached.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot leave the invocation hitting null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

    }
}
