/*
 * Holds one dictionary entry (term, part of speech, definition and example) for data binding, and
 * raises PropertyChanged with the property's name whenever a setter receives a different value.
 */
using System;
using System.ComponentModel;

namespace galvaTec
{
    public class ItemViewModel : INotifyPropertyChanged
    {
        private string _term;
        public string Term
        {
            get { return _term; }
            set
            {
                // Assigning an equal string raises no event; for strings != compares contents, so
                // an equal copy also counts as unchanged.
                if (value != _term)
                {
                    _term = value;
                    // The name passed must match the property name exactly, or bound controls will
                    // not refresh.
                    NotifyPropertyChanged("Term");
                }
            }
        }

        private string _partOfSpeech;
        public string PartOfSpeech
        {
            get { return _partOfSpeech; }
            set
            {
                if (value != _partOfSpeech)
                {
                    _partOfSpeech = value;
                    NotifyPropertyChanged("PartOfSpeech");
                }
            }
        }

        private string _definition;
        public string Definition
        {
            get { return _definition; }
            set
            {
                if (value != _definition)
                {
                    _definition = value;
                    NotifyPropertyChanged("Definition");
                }
            }
        }

        private string _example;
        public string Example
        {
            get { return _example; }
            set
            {
                if (value != _example)
                {
                    _example = value;
                    NotifyPropertyChanged("Example");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // Copying the event to a local first means a handler removed between the null check
            // and the call cannot cause a call on null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
