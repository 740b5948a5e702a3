/*
 * Backs a report search screen: SearchCommand runs GetResultSearch, which sends the current Search
 * criteria to a new ReportModel and, when its completion event fires, replaces ListReports with
 * the results. Both properties create an empty instance on first read, so bindings never get null,
 * and their setters ignore null or equal values, raising change notification only on a real
 * replacement.
 */
namespace DemoZipTelerik.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using DemoZipTelerik.Model;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using System.Windows;


    public class ReportViewModel : ViewModelBase
    {
        #region Var

        private Report _search;
        private ObservableCollection<Report> _listReports;

        #endregion Var

        #region Prop

        public ReportViewModel()
        {
           // With no can-execute delegate, the command stays enabled and every execution starts a
           // new search.
           SearchCommand = new RelayCommand(GetResultSearch);
        }

        public RelayCommand SearchCommand { get; private set; }
  
        public Report Search 
        {
            get
            {
                if (_search == null)
                    _search = new Report();
                return _search;
            }
            set
            {
                if (value == null) return;
                // Skipping equal values avoids needless change notifications to bound controls.
                if (value.Equals(_search)) return;
                _search = value;
                RaisePropertyChanged("Search");
            }
        }

        public ObservableCollection<Report> ListReports
        {
            get
            {
                if (_listReports == null)
                    _listReports = new ObservableCollection<Report>();
                return _listReports;
            }
            set
            {
                if (value == null) return;
                if (value.Equals(_listReports)) return;
                _listReports = value;
                RaisePropertyChanged("ListReports");
            }
        }

        #endregion Prop

        #region Method

        public void GetResultSearch()
        {
            var model = new ReportModel();
           
            // The handler is attached before the request starts, so a completion raised during
            // GetListReportDetails is still handled.
            model.GetListReportDetailsCompleted += (o, e) =>
            {
                // The whole collection is replaced rather than refilled, so the ListReports change
                // notification makes bindings pick up the new list. A failed search (no result)
                // keeps the last list.
                if (e.Result != null)
                    ListReports = new ObservableCollection<Report>(e.Result);
            };
            
            model.GetListReportDetails(Search);
        }

        #endregion Method
    }
}
