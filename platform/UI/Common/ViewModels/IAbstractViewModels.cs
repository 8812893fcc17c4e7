using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using IS.GTNExpert.UI.Common.ViewModels.Controls;

namespace IS.GTNExpert.UI.Common.ViewModels
{
    public interface IAbstractDataViewModel
    {
        /// <summary>The rows of the list; its current item is the selected row.</summary>
        ListCollectionView DataCollection { get; }

        /// <summary>The tool bars built by CreateToolBar.</summary>
        ObservableCollection<BarModel> Bars { get; }

        /// <summary>Builds the tool bars anew (Bars.Clear(); CreateToolBar()); the data form calls it once the view model is made.</summary>
        void InitToolBar();
    }

    public interface IAbstractDataViewModel<T> : IAbstractDataViewModel
    {
        T SelectedItem { get; set; }
    }

    public interface IAbstractEditViewModel<T> : INotifyPropertyChanged
    {
        T Model { get; }
        bool IsReadOnly { get; }
        bool IsShowButtons { get; }

        /// <summary>What the OK button runs: validates, saves and closes the form (the base implements it explicitly over its protected SaveAndExit).</summary>
        void SaveAndExit();
    }
}
