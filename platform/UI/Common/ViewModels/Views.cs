using System.Collections;
using System.Collections.Generic;
using System.Windows;
using IS.GTNExpert.Platform.Core.Data.Enum;

namespace IS.GTNExpert.UI.Common.ViewModels
{
    /// <summary>What an edit form hands back when it closes: the saved item, or null when cancelled.</summary>
    public delegate void AfterExecuteAction<T>(T item);

    public delegate void AfterExecuteActionList<T>(List<T> items);

    public enum EditResult
    {
        OK,
        CANCEL
    }

    /// <summary>A list form as its data view model sees it.</summary>
    public interface IDataView<T>
    {
        IExecutableForm<T> EditForm { get; }
        MessageBoxResult ShowMessage(string message, MessageBoxButton button, MessageBoxImage image);
        MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton button, MessageBoxImage image);

        /// <summary>Shows these rows (the list form may hold rows of another type than T, so the rows are untyped).</summary>
        void SetDataSource(IEnumerable rows);
    }

    /// <summary>An edit form as its edit view model sees it.</summary>
    public interface IEditView
    {
        MessageBoxResult ShowMessage(string message, MessageBoxButton button, MessageBoxImage image);
        MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton button, MessageBoxImage image);
        void Close();
    }

    /// <summary>A modal edit form: opens the item in the given mode and, once closed, calls the action with the saved item (null when cancelled).</summary>
    public interface IExecutableForm<T>
    {
        void Execute(ExecuteType executeType, T item, AfterExecuteAction<T> action = null, params object[] properties);
    }

    public interface IExecutableDataForm
    {
        void Execute();
    }

    /// <summary>A list form opened to choose records: the action gets the chosen one (or the list of chosen ones).</summary>
    public interface IExecutableDataForm<T>
    {
        void Execute(DataFormExecuteType executeType, AfterExecuteAction<T> action, params object[] properties);
        void Execute(DataFormExecuteType executeType, AfterExecuteActionList<T> actionList, object[] properties, bool withList);
    }
}
