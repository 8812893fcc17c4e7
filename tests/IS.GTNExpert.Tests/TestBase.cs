/*
 * A shared base for the database tests. Each test gets the ru-RU culture, empty register tables
 * and inspector 1 signed in. Every message box, whether from the global MdiManager handler or a
 * fake view's ShowMessage, goes to Reply, which records the text and answers with Answer. Helpers
 * run SQL through Dapper on a new Npgsql connection each time, build .xlsx input with ClosedXML,
 * and find toolbar commands by caption. Parallel runs are turned off because all tests share one
 * database and static handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using ClosedXML.Excel;
using Dapper;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.UI.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IS.GTNExpert.Tests
{
    /// <summary>
    /// A test against the database that db/setup makes: signed in as inspector 1, the register tables emptied
    /// before and after, the messages answered by the test (Answer) and recorded (Messages).
    /// </summary>
    public abstract class DbTest : IDisposable
    {
        /// <summary>
        /// In the order shown, so Messages.Last() is the latest message.
        /// </summary>
        protected readonly List<string> Messages = new List<string>();
        /// <summary>
        /// The default is to accept; tests set No to decline.
        /// </summary>
        protected MessageBoxResult Answer = MessageBoxResult.Yes;

        protected DbTest()
        {
            // Day-first dates in workbook cells and expected messages depend on this culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            // Cleaning at the start as well as in Dispose means a test starts empty even if an
            // earlier one stopped before cleanup.
            Clean();
            Current.Load(1);
            // Replaced by each test and cleared in Dispose, so answers never come from another
            // test's instance.
            MdiManager.ShowMessageHandler = (message, caption, button, image) => Reply(message, button);
        }

        public virtual void Dispose()
        {
            MdiManager.ShowMessageHandler = null;
            Clean();
        }

        /// <summary>
        /// OK-only boxes always get OK. OKCancel maps Yes to OK, so the default accepts. Otherwise
        /// Answer is returned unchanged; for example, OKCancel with Answer No returns No.
        /// </summary>
        internal MessageBoxResult Reply(string message, MessageBoxButton button)
        {
            Messages.Add(message);
            if (button == MessageBoxButton.OK)
                return MessageBoxResult.OK;
            if (button == MessageBoxButton.OKCancel && Answer == MessageBoxResult.Yes)
                return MessageBoxResult.OK;
            return Answer;
        }

        private static void Clean()
        {
            // RESTART IDENTITY makes ids start at 1 in every test, which "id > 1" and the id
            // comparisons rely on. CASCADE also empties tables that reference these.
            Sql(@"TRUNCATE stealing, carconstraintregister, stealingspecialdocument, gibdddeprivationarticle, gibdddeprivation,
                  guardcontrol, utmlimitationbyfssp, usmtcarrestrictionaboutregistration, usmtwrittenorstealingspecialdocument,
                  usmtunavailabledocuments, commoncertificateoperation, caroperation, car, person RESTART IDENTITY CASCADE");
        }

        /// <summary>
        /// Runs on its own connection outside any unit of work, so the change is visible at once to
        /// the code under test.
        /// </summary>
        protected static int Sql(string sql, object param = null)
        {
            using (var connection = new NpgsqlConnection(UnitOfWorkBase.ConnectionString))
                return connection.Execute(sql, param);
        }

        protected static T Scalar<T>(string sql, object param = null)
        {
            using (var connection = new NpgsqlConnection(UnitOfWorkBase.ConnectionString))
                return connection.ExecuteScalar<T>(sql, param);
        }

        protected static long Count(string table)
        {
            // The table name is concatenated into the SQL, so pass only literal names.
            return Scalar<long>("SELECT count(*) FROM " + table);
        }

        /// <summary>An .xlsx file with these rows from row 2 on (row 1 is the header), as the imports read it.</summary>
        protected static string Workbook(params string[][] rows)
        {
            // Each call gets a unique temp file name, which is not deleted here.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            using (var book = new XLWorkbook())
            {
                var sheet = book.AddWorksheet("Лист1");
                sheet.Cell(1, 1).Value = "№";
                // Data starts at row 2, column A, with every value written as text.
                for (var r = 0; r < rows.Length; r++)
                    for (var c = 0; c < rows[r].Length; c++)
                        sheet.Cell(r + 2, c + 1).Value = rows[r][c];
                book.SaveAs(path);
            }
            return path;
        }

        /// <summary>The command of the view model's tool bar with this caption (looked for in the drop-downs too).</summary>
        protected static MyCommand Command(IAbstractDataViewModel viewModel, string caption)
        {
            // Called before each search so that Bars is built; First throws if no command has the
            // caption.
            viewModel.InitToolBar();
            // Flattens groups one level, keeping the group command itself along with its children.
            var all = viewModel.Bars.SelectMany(b => b.Commands)
                .SelectMany(c => c is MyGroupCommand ? new[] { c }.Concat(((MyGroupCommand)c).Commands) : new[] { c });
            return all.First(c => c.Caption == caption);
        }

        protected static List<T> Rows<T>(IAbstractDataViewModel viewModel)
        {
            return viewModel.DataCollection.SourceCollection.OfType<T>().ToList();
        }
    }

    /// <summary>Stands in for a list form: answers the view model's questions like the test's user.</summary>
    public class FakeDataView<T> : IDataView<T> where T : class
    {
        private readonly DbTest _test;
        public readonly FakeEditForm<T> Form = new FakeEditForm<T>();
        /// <summary>
        /// Holds the last rows the view model passed to SetDataSource.
        /// </summary>
        public IEnumerable Shown;

        public FakeDataView(DbTest test)
        {
            _test = test;
        }

        public IExecutableForm<T> EditForm { get { return Form; } }

        public MessageBoxResult ShowMessage(string message, MessageBoxButton button, MessageBoxImage image)
        {
            return _test.Reply(message, button);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            return _test.Reply(message, button);
        }

        public void SetDataSource(IEnumerable rows)
        {
            Shown = rows;
        }

        public string ImportPath { get; set; }

        public string GetImportPath()
        {
            return ImportPath;
        }

        public void UpdateDataTable()
        {
        }
    }

    /// <summary>Stands in for a modal edit form: records how it was opened and hands back the item the test gives.</summary>
    public class FakeEditForm<T> : IExecutableForm<T>
    {
        public ExecuteType? OpenedAs;
        public T OpenedWith;
        public T Result;

        /// <summary>
        /// Runs the after-action right away with Result, as a closed modal form would; Result
        /// defaults to null.
        /// </summary>
        public void Execute(ExecuteType executeType, T item, AfterExecuteAction<T> action = null, params object[] properties)
        {
            OpenedAs = executeType;
            OpenedWith = item;
            if (action != null)
                action(Result);
        }
    }

    /// <summary>Stands in for an edit form: answers the edit view model's questions like the test's user.</summary>
    public class FakeEditView : IEditView
    {
        private readonly DbTest _test;
        /// <summary>
        /// Set by Close, which SaveAndExit is expected to call.
        /// </summary>
        public bool Closed;

        public FakeEditView(DbTest test)
        {
            _test = test;
        }

        public MessageBoxResult ShowMessage(string message, MessageBoxButton button, MessageBoxImage image)
        {
            return _test.Reply(message, button);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            return _test.Reply(message, button);
        }

        public void Close()
        {
            Closed = true;
        }
    }
}
