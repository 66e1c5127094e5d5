/*
 * Keeps the shared list of dictionary results shown by the pages. The constructor subscribes
 * Defined to the abbreviations service, so each search result replaces the list contents. Save
 * puts the list into the isolated storage application settings under "Words" on deactivation, and
 * LoadData(FromIso: true) reads it back on activation, replacing the Items instance and raising
 * PropertyChanged for it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using galvaTec;
using dalridex.Abbreviations;
using System.IO.IsolatedStorage;

namespace galvaTec
{
    public class MainViewModel : INotifyPropertyChanged
    {
        public void Save()
        {
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
            settings["Words"] = Items;
        }

        private void LoadFromIso()
        {
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
            if (settings.Contains("Words"))
            {
                // The cast expects the collection type written by Save and throws if the key holds
                // anything else.
                Items = (ObservableCollection<ItemViewModel>)settings["Words"];
            }
            else
            {
                Items = new ObservableCollection<ItemViewModel>();
            }
            // Items is replaced rather than refilled, so bindings still holding the old collection
            // refresh only through this notification.
            NotifyPropertyChanged("Items");
        }

        public MainViewModel()
        {
            this.Items = new ObservableCollection<ItemViewModel>();
            App.AbbreviationsAPI.Defined += new dalridex.Abbreviations.Abbreviations.DefineEventHandler(Defined);
        }

        public void Defined(object o, results result)
        {
            // Any exception from Clear is ignored and the new results are still added.
            try
            { Items.Clear(); }
            catch { }
            // An empty result shows one placeholder entry instead of an empty list, so a search
            // with no matches yields a single "no results found" row.
            if (result.Items.Count == 0)
            {
                Items.Add(new ItemViewModel() { 
                    Term = "no results found",
                    Definition = "try a different term"
                });
            }
            else
            {
                foreach (resultsResult res in result.Items)
                {
                    // A result whose copy throws is skipped, and the remaining results are still
                    // added.
                    try
                    {
                        Items.Add(new ItemViewModel()
                        {
                            Term = res.term,
                            Definition = res.definition,
                            Example = res.example,
                            PartOfSpeech = res.partofspeech
                        });
                    }
                    catch { }
                }
            }
        }


        public ObservableCollection<ItemViewModel> Items { get; private set; }

        public bool IsDataLoaded { get; private set; }

        public void LoadData(bool FromIso=false)
        {
            // Without FromIso the current Items are kept; either way the data counts as loaded.
            if (FromIso == true)
            {
                LoadFromIso();
            }
            this.IsDataLoaded = true; 
        }

        public void Search(string term)
        {
            // Results reach Items only through the Defined handler.
            App.AbbreviationsAPI.Define(term);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
