using System;
using System.ComponentModel;

namespace galvaTec
{
    public class ItemViewModel : INotifyPropertyChanged
    {
        private string _lineOne;
        public string Term
        {
            get { return _lineOne; }
            set
            {
                if (value != _lineOne)
                {
                    _lineOne = value;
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

        private string _lineTwo;
        public string Definition
        {
            get { return _lineTwo; }
            set
            {
                if (value != _lineTwo)
                {
                    _lineTwo = value;
                    NotifyPropertyChanged("Definition");
                }
            }
        }

        private string _lineThree;
        public string Example
        {
            get { return _lineThree; }
            set
            {
                if (value != _lineThree)
                {
                    _lineThree = value;
                    NotifyPropertyChanged("Example");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
