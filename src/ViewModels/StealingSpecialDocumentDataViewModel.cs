/*
 * Backs a view listing special documents. It loads the subtype list into a collection view, and
 * each change of the current subtype reloads the document list through RefreshCollection.
 * CreateToolBar builds the toolbar. The edit buttons appear only in edit mode. The import group
 * button, created once in the constructor, is filled with the four import and template commands,
 * followed by the registry request command. Two helpers support importing: one formats the row
 * reference used in import error text, and one checks a series string and converts Latin letters
 * to Cyrillic.
 */
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.ViewModels.Controls;

using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.UI.Stealing.Views;
using IS.GTNExpert.UI.Stealing.Infrastructure;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Platform.Common;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Windows.Data;


namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    public partial class StealingSpecialDocumentDataViewModel : AbstractDataViewModel<StealingSpecialDocument,
        StealingSpecialDocumentDAO, IStealingSpecialDocumentDataView>
    {
        private StealingSpecialDocumentChecker stealChecker;
        /// <summary>
        /// Создает главную кнопку
        /// </summary>
        protected MyGroupCommand ImportGroupCommand;

        public StealingSpecialDocumentDataViewModel(IStealingSpecialDocumentDataView view)
            : base(view)
        {
            stealChecker = new StealingSpecialDocumentChecker();

            //задаем значения кнопке ImportGroupCommand
            ImportGroupCommand = new MyGroupCommand()
            {
                Caption = "Импорт",
                LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/import_32.png"),
                SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/import_16.png")
            };
            // The subtype list must be loaded before the collection view below is built over it.
            _subtypeCollection = Client.GetSubtypeList();
            
            // The view is created over _subtypeCollection loaded just above.
            SubtypeCollection = new ListCollectionView(_subtypeCollection);
            SubtypeCollection.CurrentChanged += new EventHandler(SubtypeCollection_CurrentChanged);
            
            // Performs the first load at construction, since no current-item change has fired yet;
            // later reloads come from the CurrentChanged handler.
            RefreshCollection();
        }

        public ListCollectionView SubtypeCollection { get; private set; } 
        public List<Subtype> _subtypeCollection { get; private set; }

        void SubtypeCollection_CurrentChanged(object sender, EventArgs e)
        { 
            RefreshCollection();
        }
        
        /// <summary>
        /// Ignores the passed item and the selected subtype. It replaces the contents of
        /// DataCollection with every document the DAO returns.
        /// </summary>
        protected override void  RefreshCollection(StealingSpecialDocument item)
        {
            CollectionHelper.Refresh(DataCollection, GetDAO<StealingSpecialDocumentDAO>().GetAll());
        }
        protected override void CreateToolBar()
        {
            var barModel = new BarModel();
            // Add, Delete and Edit are shown only while editing; Show, the import group and the
            // request command are always added.
            if (IsEditing)
            {
                barModel.Commands.Add(AddCommand);
                barModel.Commands.Add(DeleteCommand);
                barModel.Commands.Add(EditCommand);
                
            }
            barModel.Commands.Add(ShowCommand);
            barModel.Commands.Add(ImportGroupCommand);

            //добавляем кнопки импорта в группу кнопок ImportGroupCommand
            ImportGroupCommand.Commands.Add(ImportGTNCommand);
            // The group was added to the bar before it was filled; it is the same object, so these
            // children still appear under it.
            ImportGroupCommand.Commands.Add(ImportTamplateGTNCommand);
            ImportGroupCommand.Commands.Add(ImportMSHCommand);
            ImportGroupCommand.Commands.Add(ImportTamplateMSHCommand);
            barModel.Commands.Add(CreateIncludeDataForUSMTCommand);
            Bars.Add(barModel);
        }

        /// <summary>
        /// импорт хищения в формате ГТН Эксперт, по нажатии на кнопку в ImportGroupCommand
        /// </summary>
        private MyParentCommand ImportGTNCommand
        {
            get
            {
                // Each getter builds a new command, so the "IN" rights check runs whenever the
                // property is read, which happens during CreateToolBar.
                return new MyParentCommand(MyParentCommandType.DefaultParentCommand, ImportGTN, UserHasRights("IN"))
                {
                    Caption = "Импорт хищения в формате ГТН Эксперт"
                };
            }
        }

        /// <summary>
        /// импорт хищения в формате МСХ, по нажатии на кнопку в ImportGroupCommand
        /// </summary>
        private MyParentCommand ImportMSHCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.DefaultParentCommand, ImportMSH, UserHasRights("IN"))
                {
                    Caption = "Импорт хищения в формате МСХ"

                };
            }
        }

        /// <summary>
        /// Вызов файла шаблона, по нажатии на кнопку в ImportGroupCommand
        /// </summary>
        private MyParentCommand ImportTamplateGTNCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.DefaultParentCommand, getImportTamplateGTN, UserHasRights("IN"))
                {
                    Caption = "Шаблон для импорта хищения в формате ГТН Эксперт"

                };
            }
        }

        /// <summary>
        /// Вызов файла шаблона, по нажатии на кнопку в ImportGroupCommand
        /// </summary>
        private MyParentCommand ImportTamplateMSHCommand
        {
            get
            {
                return new MyParentCommand(MyParentCommandType.DefaultParentCommand, getImportTamplateMSH, UserHasRights("IN"))
                {
                    Caption = "Шаблон для импорта хищения в формате МСХ"

                };
            }
        }

        private MyCommand CreateIncludeDataForUSMTCommand
        {
            get
            {
                // The rights check here is made against USMTUnavailableDocuments rather than the
                // documents this view model lists.
                return new MyCommand(CreateIncludeDataForUSMT,
                                     UserHasRights<USMTUnavailableDocuments>("IN"))
                {
                    Caption = "Создать запрос на включение в реестр МСХ",
                    LargeGlyph = BarIconHelper.GetGlyph("/Images/Icons32/note_new.png"),
                    SmallGlyph = BarIconHelper.GetGlyph("/Images/Icons16/note_new_16.png")

                };
            }
        }

        /// <summary>
        /// For example, a column value "15" gives "для записи № 15", while an empty or whitespace
        /// value with factualNumber 7 gives "в строке 7".
        /// </summary>
        private string GetImportGtnExeptionTextEndingWithNumber(string numberFromColumn, int factualNumber)
        {
            if (string.IsNullOrWhiteSpace(numberFromColumn))
                return "в строке " + factualNumber;
            else return "для записи № " + numberFromColumn;
        }


        /// <summary>
        /// проверка Серии на кириллицу, перевод из латинницы
        /// </summary>
        /// <param name="serie">значение серии</param>
        /// <param name="checkedSerie">выходное значение</param>
        /// <returns>false-ошибка, иначе true</returns>
        private bool CheckSerieAndTranslate(string serie, out string checkedSerie)
        {
            checkedSerie = "";
            // The string is split on single spaces only, so "A B C" or a doubled space gives more
            // than two parts and fails. A null serie throws here instead of returning false.
            string[] twoParts = serie.Split(' ');
            if (twoParts.Length == 2)
            {
                //первая часть должна содержать латиницу
                var serExpr = new System.Text.RegularExpressions.Regex(@"[A-Z]");
                // IsMatch looks for at least one uppercase Latin letter anywhere in the part, not
                // for a fully Latin part. Lowercase letters do not count.
                if (serExpr.IsMatch(twoParts[0]) == false)
                {
                    return false;
                }
                //если второй символ - кириллица
                serExpr = new System.Text.RegularExpressions.Regex(@"[А-Я]");
                // A second part with any uppercase Cyrillic letter in the А–Я range is kept
                // unchanged. Ё lies outside that range, so it does not count as Cyrillic here.
                if (serExpr.IsMatch(twoParts[1]) == false)
                {
                    serExpr = new System.Text.RegularExpressions.Regex(@"[A-Z]");
                    if (serExpr.IsMatch(twoParts[1]) == false)
                    {
                        return false;
                    }
                    else
                    {
                        // Only a second part that has Latin letters and no Cyrillic ones reaches
                        // the translator. The first part is copied untouched.
                        AlphabetTranslator translator = new AlphabetTranslator();
                        string twoPart = translator.TranslateLatinToCyrillic(twoParts[1]);
                        checkedSerie = twoParts[0] + " " + twoPart;

                        return true;

                    }
                }
                else
                {
                    // A Cyrillic second part is kept as is, with the space, as in the translation
                    // branch above: "XII АБ" stays "XII АБ".
                    checkedSerie = twoParts[0] + " " + twoParts[1];
                    return true;
                }

            }
            else if (twoParts.Length == 1)
            {
                // A one-part series follows the same Cyrillic-first rule, but without the Latin
                // check applied to the first part of a two-part series.
                var serExpr = new System.Text.RegularExpressions.Regex(@"[А-Я]");
                if (serExpr.IsMatch(twoParts[0]) == false)
                {
                    serExpr = new System.Text.RegularExpressions.Regex(@"[A-Z]");
                    if (serExpr.IsMatch(twoParts[0]) == false)
                    {
                        return false;
                    }
                    else
                    {
                        AlphabetTranslator translator = new AlphabetTranslator();
                        string twoPart = translator.TranslateLatinToCyrillic(twoParts[0]);
                        checkedSerie = twoPart;

                        return true;

                    }
                }
                else
                {
                    checkedSerie = twoParts[0];
                    return true;
                }
            }
            else
            {
                // Split always returns at least one element, so only three or more parts reach
                // this branch. An empty string gives one empty part, which fails both regex checks
                // above.
                return false;
            }

        }


    }
}
