/*
 * Edit screen logic for a GIBDD deprivation record. The constructor fills in the current inspector
 * for new records and loads the article rows into an observable collection. Whenever that
 * collection changes, the total month count is summed back into the model. A change to a date or
 * to the month count recomputes EndDate from either DeliveryDate or ActivateDate, chosen by a
 * region option read once. After the base save, criminal cases can place the holder's active
 * certificates into the stolen/lost special document register through a separate unit of work. Two
 * print methods fill Word templates, preferring live certificate data over the values stored on
 * the record.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Entity.Validation;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Consts;
using IS.GTNExpert.Core.Data.Consts.Stealing;
using IS.GTNExpert.Core.Data.Consts.WorkOnLine;
using IS.GTNExpert.Core.Data.View;
using IS.GTNExpert.DAL.Certificate;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.DAL.SpecialDocument;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.UI.Common;
using IS.GTNExpert.UI.Common.ViewModels;
using IS.GTNExpert.UI.Common.ViewModels.Controls;
using IS.GTNExpert.UI.Common.Helpers;
using IS.GTNExpert.UI.Stealing.Views;
using CommonCertificateOperationDAO = IS.GTNExpert.DAL.Certificate.CommonCertificateOperationDAO;
using PersonViewDAO = IS.GTNExpert.DAL.NSI.PersonViewDAO;
using RegionOptionDAO = IS.GTNExpert.DAL.Common.RegionOptionDAO;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.UI.Stealing.ViewModels
{
    /// <summary>
    /// View model over a GibddDeprivation model and its DAO. IsValidate and SaveChanges override
    /// hooks of AbstractEditViewModel, which also supplies Model, GetDAO and OnPropertyChanged.
    /// </summary>
    public class GibddDeprivationEditViewModel : AbstractEditViewModel<GibddDeprivation, GibddDeprivationDAO, IEditView>
    {
        #region ObservableCollections

        /// <summary>
        /// Backing field for the article rows. It is assigned through the property setter so that
        /// bindings are notified.
        /// </summary>
        private DomainObjectObservableCollection<GibddDeprivationArticle> _gibddDeprivationArticleObservableCollection;

        #endregion

        /// <summary>
        /// True only when region option 159 holds exactly "1". When true, EndDate counts from
        /// DeliveryDate; otherwise it counts from ActivateDate. The constructor sets it last, after
        /// the model handlers are already attached.
        /// </summary>
        private readonly bool calcDeprivationEndingFromUTMDelivery;
        /// <summary>
        /// Kept with the specific view interface type because SetViewByTypePunishment, ShowMessage
        /// and SelectedPersonDataWinForm are called on it, while the base receives the view only as
        /// IEditView.
        /// </summary>
        public IGibddDeprivationEditView _view;
        /// <summary>
        /// Maps each punishment label to its case-type constant. Its keys are the only values
        /// TypeCasePunishment accepts; any other string makes the indexer throw
        /// KeyNotFoundException before any state changes. The constructor also uses the map in
        /// reverse to find a label from a stored constant.
        /// </summary>
        public Dictionary<string, int> TypeCase = new Dictionary<string, int>
                           {
                               {"Административное наказание", PunishmentCaseTypeConsts.Administrative},
                               {"Уголовное наказание", PunishmentCaseTypeConsts.CriminalCase}
                           };
        /// <summary>
        /// The order of steps matters. Defaults are seeded first, then the article collection is
        /// built, then handlers are attached, then the punishment label is chosen, and the region
        /// flag is read last.
        /// </summary>
        public GibddDeprivationEditViewModel(ExecuteType executeType, GibddDeprivation item, IGibddDeprivationEditView view) :
            base(executeType, item, view)
        {
            _view = view;
            // Only New records get the current inspectorate and inspector; Copy keeps whatever the
            // item already carries. Inspectorate is taken from the loaded inspector, so it stays
            // null if the inspector lookup returns null.
            if (executeType == ExecuteType.New)
            {
                Model.Inspectorate_Id = Current.Inspectorate_Id;
                Model.Inspector_Id = Current.Inspector_Id;
                Model.Inspector = GetDAO<InspectorDAO>().GetById(Model.Inspector_Id.Value);
                Model.Inspectorate = Model.Inspector?.Inspectorate;
            }

            var gibddDeprivationArticleDAO = GetDAO<GibddDeprivationArticleDAO>();
            // Rows are loaded by Model.Id. The boolean argument is true only for modes other than
            // New and Copy. The lambda points the GibddDeprivation back-reference of each item it
            // is given at the current Model.
            GibddDeprivationArticleObservableCollection = new DomainObjectObservableCollection<GibddDeprivationArticle>(
                gibddDeprivationArticleDAO.GetByGibddDeprivationId(Model.Id).ToList(), gibddDeprivationArticleDAO,
                executeType != ExecuteType.New && executeType != ExecuteType.Copy, x =>
                {
                    x.GibddDeprivation = Model;
                });
            // The handler is attached only after the collection is built, so anything raised while
            // the initial rows load is not seen. The stored DeprivationMonthCount therefore
            // survives until the rows actually change.
            GibddDeprivationArticleObservableCollection.CollectionChanged += GibddDeprivationArticleObservableCollection_CollectionChanged;

            // Attached before TypeCasePunishment is set below. That setter writes
            // PunishmentCaseType, which Model_PropertyChanged ignores, so no EndDate work happens
            // during construction.
            Model.PropertyChanged += Model_PropertyChanged;

            // Finds the label whose constant equals the stored case type. If the stored value
            // matches no key, TypeCasePunishment stays null and the view is not switched. With no
            // stored value, the administrative label is chosen, and its setter also writes the
            // matching constant into Model.
            if (Model.PunishmentCaseType != null)
            {
                foreach (var caseTypeName in TypeCase.Keys)
                {
                    if (Model.PunishmentCaseType == TypeCase[caseTypeName])
                    {
                        TypeCasePunishment = caseTypeName;
                    }
                }
            }
            else
                TypeCasePunishment = "Административное наказание";
            var regionOptionDAO = GetDAO<RegionOptionDAO>();
            var regionOption = regionOptionDAO.Get(159);
            // The static string.Equals compares ordinally, so "1" enables the flag while a null or
            // any other ValueData leaves it false.
            calcDeprivationEndingFromUTMDelivery = string.Equals(regionOption.ValueData, "1");
        }

        /// <summary>
        /// Re-sums the total months after any change to the article collection. Rows with a null or
        /// non-positive count contribute 0. For example, rows of 12, null and -3 give a total of
        /// 12. Writing DeprivationMonthCount then fires Model_PropertyChanged, which recomputes
        /// EndDate. If Model is gone, the handler detaches itself instead.
        /// </summary>
        private void GibddDeprivationArticleObservableCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (Model == null)
            {
                GibddDeprivationArticleObservableCollection.CollectionChanged -= GibddDeprivationArticleObservableCollection_CollectionChanged;
                return;
            }
            Model.DeprivationMonthCount = GibddDeprivationArticleObservableCollection.Sum(x =>
            {
                return x.Model.DeprivationMonthCount > 0 ? x.Model.DeprivationMonthCount : 0;
            });

        }

        /// <summary>
        /// Setting this property raises change notification. The re-summing handler is attached
        /// only to the instance built in the constructor, so a collection assigned here later does
        /// not update Model.DeprivationMonthCount.
        /// </summary>
        public DomainObjectObservableCollection<GibddDeprivationArticle> GibddDeprivationArticleObservableCollection
        {
            get
            {
                return _gibddDeprivationArticleObservableCollection;
            }
            set
            {
                _gibddDeprivationArticleObservableCollection = value;
                OnPropertyChanged(() => GibddDeprivationArticleObservableCollection);
            }
        }

        /// <summary>
        /// Recomputes EndDate when ActivateDate, DeliveryDate or DeprivationMonthCount changes,
        /// matching property names case-insensitively. It does nothing while the month count is
        /// null. With the flag false, ActivateDate of 15 Jan and 18 months gives 15 Jul of the
        /// following year. AddMonths clamps to the month's length, so 31 Aug plus 6 months gives
        /// the last day of February.
        /// </summary>
        protected virtual void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Model == null || Model.DeprivationMonthCount == null) return;

            if (string.Equals(e.PropertyName, GetPropertyName<DateTime?>(x => x.ActivateDate),
                StringComparison.CurrentCultureIgnoreCase)
                || string.Equals(e.PropertyName, GetPropertyName<DateTime?>(x => x.DeliveryDate),
                StringComparison.CurrentCultureIgnoreCase)
                || string.Equals(e.PropertyName, GetPropertyName<int?>(x => x.DeprivationMonthCount),
                StringComparison.CurrentCultureIgnoreCase))
            {
                if (calcDeprivationEndingFromUTMDelivery)
                {
                    // If the chosen base date is null, EndDate keeps its previous value rather
                    // than being cleared.
                    if (Model.DeliveryDate != null)
                    {
                        Model.EndDate = Model.DeliveryDate.Value.AddMonths(Model.DeprivationMonthCount.Value);
                        // Raised from the view model as well, so anything bound through it sees
                        // the new EndDate.
                        OnPropertyChanged(() => Model.EndDate);
                    }
                }
                else
                {
                    if (Model.ActivateDate != null)
                    {
                        Model.EndDate = Model.ActivateDate.Value.AddMonths(Model.DeprivationMonthCount.Value);
                        OnPropertyChanged(() => Model.EndDate);
                    }
                }
            }
        }

        /// <summary>
        /// Plain property with no change notification. When it is non-null, SaveChanges uses this
        /// person directly instead of searching by name and birth date.
        /// </summary>
        private PhysicalPerson _person;
        public PhysicalPerson Person
        {
            get { return _person; }
            set { _person = value; }
        }

        private string _typeCasePunishment;

        /// <summary>
        /// The setter writes the constant into Model, then tells the view to switch its layout, and
        /// only then stores the label. The getter returns only the stored label and does not read
        /// Model.
        /// </summary>
        public string TypeCasePunishment
        {
            get { return _typeCasePunishment; }
            set
            {
                Model.PunishmentCaseType = TypeCase[value];
                _view.SetViewByTypePunishment(TypeCase[value]);
                _typeCasePunishment = value;
            }
        }

        public string InspectorName
        {
            // Falls back to a placeholder text when the record has no inspector.
            get { return Model.Inspector?.FullName??"Данные отсутствуют"; }
        }

        public string InspectorateNumber
        {
            // Prefers the code of the inspector's own inspectorate, then the record's
            // Inspectorate, then the placeholder text.
            get { return Model?.Inspector?.Inspectorate?.CodeString ?? Model.Inspectorate?.CodeString ?? "Данные отсутствуют"; }
        }

        /// <summary>
        /// Runs three checks in order and stops at the first one that fails. First come the
        /// required surname and first name, then date order, then agreement of the article months
        /// with the total. Only the last check lets the user choose to continue, by pressing OK.
        /// </summary>
        protected override bool IsValidate()
        {
            var validationErrors = new List<DbValidationError>();

            // DbValidationError is used only to carry the field label as its message; the property
            // name is left empty.
            if (string.IsNullOrEmpty(Model.Surname))
                validationErrors.Add(new DbValidationError(String.Empty, "Фамилия"));
            if (string.IsNullOrEmpty(Model.Firstname))
                validationErrors.Add(new DbValidationError(String.Empty, "Имя"));
            if (validationErrors.Count > 0)
            {
                var msg = "Не заполнены обязательные поля формы:";
                foreach (var validationError in validationErrors)
                    msg += Environment.NewLine + validationError.ErrorMessage;

                _view.ShowMessage(msg, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                return false; 
            }

            // This is a lifted comparison on nullable dates, so it is false when either date is
            // missing, and the check passes.
            if (Model.EndDate < Model.ActivateDate)
            {
                var message = "Дата вступления в силу должна быть меньше даты окончания срока лишения или равна ей.";
                _view.ShowMessage(message, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                return false;
            }
            // Skipped when there are no rows. Unlike the collection handler, this sum keeps
            // negative values and skips nulls. Rows of 12 and -2 give a stored total of 12 but a
            // sum of 10 here, which triggers the warning.
            if (GibddDeprivationArticleObservableCollection.Count > 0)
            {
                if (GibddDeprivationArticleObservableCollection.Sum(x =>
                    {
                        return x.Model.DeprivationMonthCount;
                    })!=Model.DeprivationMonthCount)
                {
                    if (_view.ShowMessage("Сумма сроков лишения по статьям не совпадает с суммарным сроком лишения. Продолжить?",
                                            System.Windows.MessageBoxButton.OKCancel,
                                            System.Windows.MessageBoxImage.Warning) != System.Windows.MessageBoxResult.OK)
                    {
                        return false;
                    }
                }

            }
                return true;
        }

        /// <summary>
        /// The base save runs first, so the deprivation record is written before any register work.
        /// The register step runs only for criminal cases after a Yes. It uses its own UnitOfWork,
        /// so its entries are committed separately from the record.
        /// </summary>
        protected override void SaveChanges()
        {
            base.SaveChanges();

            if (Model.PunishmentCaseType.Value==PunishmentCaseTypeConsts.CriminalCase && _view.ShowMessage("Добавить УТМ владельца в реестр похищенной/утраченной спецпродукции?",
                                     System.Windows.MessageBoxButton.YesNo,
                                     System.Windows.MessageBoxImage.Warning) == System.Windows.MessageBoxResult.Yes)
            {
                using (var unitOfWork = new UnitOfWork(false))
                {
                    var certList = new List<CertificateIssueView>();
                    CertificateIssueView certificate = null;
                    // With a preset Person, only that person's active certificate is offered. A
                    // missing certificate only produces an informational message.
                    if (_person != null)
                    {

                        certificate = new CommonCertificateOperationDAO(unitOfWork).GetActiveCertificateView(_person.Number.Value, true);
                        if (certificate != null)
                        {
                            // The confirmation shows the holder, the certificate serie and number,
                            // and the holder's inspectorate. Only a Yes adds the certificate to
                            // the list.
                            if (_view.ShowMessage("Найден владелец " + _person.Fullname + " " + _person.BirthDate + " г.р. УТМ " + certificate.Serie + " " + certificate.Number + " в " + new InspectorateDAO(unitOfWork).GetById(_person.Inspectorate_Id.Value).LongPrintName + Environment.NewLine + "Добавить УТМ в реестр похищенной/утраченной спецпродукции?",
                                     System.Windows.MessageBoxButton.YesNo,
                                     System.Windows.MessageBoxImage.Warning) == System.Windows.MessageBoxResult.Yes)
                            {
                                certList.Add(certificate);
                            }
                        }
                        else
                        {
                            MdiManager.ShowMessage("У владельца не найдено УТМ");
                        }


                    }
                    else
                    {
                        var personDAO = new PersonViewDAO(unitOfWork);
                        // Searches all inspectorates by first name, surname, middle name and birth
                        // date. Select does not remove duplicates, so the count below equals the
                        // number of matched person rows.
                        var persons = personDAO.GetPersonByFIOAndBirthdateAllInspectorates(Model.Firstname, Model.Surname, Model.Middlename, Model.BirthDate);
                        var personNumbers = persons.Select(p => p.Number).ToList();
                        // With exactly one match, that person's active certificate is offered
                        // through a single Yes/No prompt. With no certificate, nothing is added
                        // and no message is shown.
                        if (personNumbers.Count == 1)
                        {
                            certificate = new CommonCertificateOperationDAO(unitOfWork).GetActiveCertificateView(persons.FirstOrDefault().Number.Value, true);
                            if (certificate != null)
                            {
                                var per = persons.OrderByDescending(p => p.Version).FirstOrDefault();
                                if (_view.ShowMessage("Найден владелец " + per.Name + " " + Model.BirthDate + " г.р. УТМ " + certificate.Serie + " " + certificate.Number + " в " + new InspectorateDAO(unitOfWork).GetById(per.Inspectorate_Id.Value).LongPrintName + Environment.NewLine + "Добавить УТМ в реестр похищенной/утраченной спецпродукции?",
                                     System.Windows.MessageBoxButton.YesNo,
                                     System.Windows.MessageBoxImage.Warning) == System.Windows.MessageBoxResult.Yes)
                                {
                                    certList.Add(certificate);
                                }
                            }

                        }
                        else if (personNumbers.Count > 1)
                        {
                            // With several matches, every active certificate is collected and
                            // listed first. A single prompt then covers them all, and any answer
                            // other than Yes clears the whole list. The prompt still appears when
                            // no namesake has a certificate, showing an empty list.
                            var str = "";
                            foreach (var p in persons)
                            {
                                certificate = new CommonCertificateOperationDAO(unitOfWork).GetActiveCertificateView(p.Number.Value, true);
                                // A namesake with no licence in force has nothing to add.
                                if (certificate == null)
                                    continue;
                                certList.Add(certificate);
                                str += Environment.NewLine + p.Name + " " + Model.BirthDate + " г.р. УТМ " + certificate.Serie + " " + certificate.Number + " в " + new InspectorateDAO(unitOfWork).GetById(p.Inspectorate_Id.Value).LongPrintName;
                            }

                            if (_view.ShowMessage("Найдены владельцы: " + str + Environment.NewLine + "Добавить все УТМ найденных владельцев в реестр похищенной/утраченной спецпродукции?",
                                    System.Windows.MessageBoxButton.YesNo,
                                    System.Windows.MessageBoxImage.Warning) != System.Windows.MessageBoxResult.Yes)
                            {
                                certList.Clear();
                            }
                        }
                        else if (personNumbers.Count == 0)
                        {
                            MdiManager.ShowMessage("Не найдено лицо по ФИО и дате рождения");
                        }
                    }
                    // Each certificate is looked up in the register by the UTM document type,
                    // serie and number. A new entry is created only when none exists; otherwise
                    // the user is told it is already listed. SaveChanges runs once after the loop,
                    // so all new entries commit together.
                    if (certList != null && certList.Count > 0)
                    {
                        foreach (var certi in certList)
                        {
                            var stealingSpecialDocumentDAO = new StealingSpecialDocumentDAO(unitOfWork);
                            var existing = stealingSpecialDocumentDAO.CheckAndGetSpecialDocument((int)Consts.PlatformSpecialDocumentTypeConsts.Utm, certi.Serie, certi.Number);
                            if (existing == null)
                            {
                                var ss = stealingSpecialDocumentDAO.Create();
                                // The loss date is the record's ActivateDate, or today when it is
                                // missing.
                                ss.DateStealing = Model.ActivateDate.HasValue ? Model.ActivateDate : DateTime.Today;
                                // Start and end numbers are equal, so the entry covers exactly one
                                // document.
                                ss.StartNumber = certi.Number;
                                ss.EndNumber = certi.Number;
                                ss.Serie = certi.Serie;
                                ss.Inspectorate = new InspectorateDAO(unitOfWork).GetById(Model.Inspectorate_Id.Value);
                                ss.IsLost = false;
                                ss.IsMSHLost = StealingSpecialDocumentMSHTypeConsts.Invalid;
                                ss.DateReturn = null;
                                // Subtype 27 is used when the certificate was issued before the
                                // cutoff date in the code. Subtype 13 is used when it was issued
                                // on or after that date, or has no issue date.
                                ss.Subtype = (certi.DateIssued.HasValue ? certi.DateIssued < new DateTime(2011, 12, 12) : false) ? new SubtypeDAO(unitOfWork).GetById(27) : new SubtypeDAO(unitOfWork).GetById(13);
                                // The region comes from the current session's inspectorate code,
                                // while Inspectorate comes from the record's Inspectorate_Id.
                                ss.Region = RegionHelper.GetRegionName(Current.InspectorateCode);
                                ss.Note = "Лишение по материалам ГИБДД";
                            }
                            else
                            {
                                MdiManager.ShowMessage(String.Format("УТМ {0} уже находится в реестре похищенной/утраченной спецпродукции", certi.Serie + " " + certi.Number));
                            }

                        }
                        unitOfWork.SaveChanges();
                    }
                }

            }
        }

        /// <summary>
        /// Clears the flag and the date together so the record never keeps a date with the flag
        /// off.
        /// </summary>
        public void ClearDepositedCertificateIssueDate()
        {
            Model.IsDepositedCertificateIssued = false;
            Model.DepositedCertificateIssueDate = null;
        }

        /// <summary>
        /// Opens the person picker and fills the record from the chosen person in two stages. Name
        /// and birth date are always copied. Certificate fields are copied only when an active
        /// certificate is found, so otherwise the earlier certificate values remain. This method
        /// does not set Person.
        /// </summary>
        public void SelectOwnerPerson()
        {
            _view.SelectedPersonDataWinForm.Execute(DataFormExecuteType.Edit, (PersonView item) =>
            {

                var person = GetDAO<PersonViewDAO>().GetById(item.Id);

                if (person == null) return;

                // Заполняем данные по собственнику
                Model.Surname = person.Surname;
                Model.Firstname = person.Firstname;
                Model.Middlename = person.Middlename;
                Model.BirthDate = person.BirthDate;
                // Заполняем данные по удостоверению
                var certificateDAO = GetDAO<CommonCertificateOperationDAO>();
                // A missing person Number is passed as -1 instead of null.
                var certificate = certificateDAO.GetActiveCertificateView(person.Number ?? -1, true);
                if (certificate == null) return;
                var inspectorateDAO = GetDAO<InspectorateDAO>();
                var inspectorate = inspectorateDAO.GetById(certificate.Inspectorate_Id ?? -1);
                Model.CertificateSerie = certificate.Serie;
                Model.CertificateNumber = certificate.NumberText;
                Model.CertificateIssueDate = certificate.DateIssued;
                Model.CertificateCategories = certificate.Categories;
                Model.CertificateSpecialNotes = certificate.SpecialNotes;
                // The issuer name becomes null if the certificate's inspectorate is not found.
                Model.CertificateIssuedBy = inspectorate?.LongPrintName;
            }, WorkOnLinePersonTypeEnum.FromInspectorate);
        }

        /// <summary>
        /// Fills the person notice template. The workbook is released in finally, which also covers
        /// the early returns. With TemplatesType "2" and no document found, the method returns
        /// silently. A record without an inspectorate shows a message and prints nothing. Any
        /// exception is reported to the user rather than rethrown.
        /// </summary>
        public void PrintDeprivationNotificationPerson(GibddDeprivation item)
        {
            object wb = null;
            object doc = null;
            if (item == null) return;
            try
            {

                wb = WordHelper.OpenWorkbook();

                doc = WordHelper.GetDoc(PrintTypeConsts.PrintDeprivationNotificationPerson, ref wb);
                if (ClientOptionManager.TemplatesType == "2" && doc == null)
                    return;

                if (!item.Inspectorate_Id.HasValue)
                {
                    MdiManager.ShowMessage("У лишения отсутствует привязка к инспекции");
                    return;
                }

                // The same FIO is written into two fields, each with its own trailing numeric
                // argument.
                WordHelper.SetTemplate(doc, wb, "FIO", item.FIO, 70);
                WordHelper.SetTemplate(doc, wb, "FIO1", item.FIO, 140);
                WordHelper.SetTemplate(doc, wb, "DecisionSerieNumber", String.Format("{0}", item.CourtOrderNumber));
                if (item.DeprivationMonthCount.HasValue)
                {
                    WordHelper.SetTemplate(doc, wb, "DeprivationMonthes", item.DeprivationMonthCount.ToString());
                }
                else
                {
                    // Missing values are written as a single space, as in the other empty fields
                    // of this method.
                    WordHelper.SetTemplate(doc, wb, "DeprivationMonthes", " ");
                }
                PersonView person = null;
                CommonCertificateOperation cert = null;
                Inspectorate certInspectorate = null;
                // The lookup takes the first person matching first name, surname and birth date,
                // without the middle name. Its unit of work is disposed before the template is
                // filled, and only the objects already loaded are used afterwards.
                using (var unitOfWork = new UnitOfWork(false))
                {
                    person = new PersonViewDAO(unitOfWork).GetPersonByFIOAndBirthdateAllInspectorates(item.Firstname, item.Surname, item.BirthDate).FirstOrDefault();
                    if (person != null)
                    {
                        if (person.Number.HasValue)
                        {
                            cert = new CommonCertificateOperationDAO(unitOfWork).GetActiveCertificate(person.Number.Value,true);
                            if (cert != null)
                            {
                                if (cert.Inspectorate_Id.HasValue)
                                {
                                    certInspectorate = new InspectorateDAO(unitOfWork).GetById(cert.Inspectorate_Id.Value);
                                }
                            }
                        }
                    }
                }

                WordHelper.SetTemplate(doc, wb, "PersonAddress", person!= null ? ReportHelper.RemoveCommas(person.Address, ClientOptionManager.RemoveCommas) : " ");
                // Without an active certificate, the serie, number and issue date come from the
                // values stored on the record. With one, they come from the certificate operation,
                // using its OperationDate as the issue date.
                if (cert == null)
                {
                    WordHelper.SetTemplate(doc, wb, "CertificateSerieNum",
                                           item.CertificateSerie + " " + item.CertificateNumber);
                    if (item.CertificateIssueDate.HasValue)
                    {
                        WordHelper.SetTemplate(doc, wb, "CertificateIssueDate",
                                               String.Format("{0:dd.MM.yyyy}", item.CertificateIssueDate));
                    }
                    else
                    {
                        WordHelper.SetTemplate(doc, wb, "CertificateIssueDate", " ");
                    }
                }
                else
                {

                    WordHelper.SetTemplate(doc, wb, "CertificateSerieNum",
                                           cert.CertificateSerie + " " + cert.CertificateNumber.ToString());
                    if (cert.OperationDate.HasValue)
                    {
                        WordHelper.SetTemplate(doc, wb, "CertificateIssueDate",
                                               String.Format("{0:dd.MM.yyyy}", cert.OperationDate));
                    }
                    else
                    {
                        WordHelper.SetTemplate(doc, wb, "CertificateIssueDate", " ");
                    }
                }

                // The issuer prefers the name of the certificate's inspectorate and falls back to
                // the record's CertificateIssuedBy text.
                WordHelper.SetTemplate(doc, wb, "CertificateIssued",
                                        certInspectorate!=null? certInspectorate.Name: item.CertificateIssuedBy, 50);
                // Inspectorate, Office and InspectorName come from the current session, not from
                // the record.
                WordHelper.SetTemplate(doc, wb, "Inspectorate", Current.Inspectorate.ShortPrintName, 15);
                if (item.DeliveryDate.HasValue)
                {
                    WordHelper.SetTemplate(doc, wb, "ReturnUntilDate",
                                           String.Format("{0:dd.MM.yyyy}", item.DeliveryDate));
                }
                else
                {
                    WordHelper.SetTemplate(doc, wb, "ReturnUntilDate", " ");
                }

                WordHelper.SetTemplate(doc, wb, "Office", Current.Inspector.Post);
                WordHelper.SetTemplate(doc, wb, "InspectorName", Current.Inspector.InitialsName);
            }
            catch (Exception exc)
            {
                MdiManager.ShowMessage("Ошибка при печати уведомления о лишении", exc);

            }
            finally
            {
                WordHelper.ReleaseWord(wb);
            }
        }

        /// <summary>
        /// Fills the GIBDD notice. The flow matches PrintDeprivationNotificationPerson, with the
        /// same early returns, person lookup, certificate fallback and release in finally. The
        /// field set differs: three FIO fields, the birth year and a blank received date.
        /// </summary>
        public void PrintDeprivationNotificationGibdd(GibddDeprivation item)
        {
            object wb = null;
            object doc = null;
            if (item == null) return;
            try
            {

                wb = WordHelper.OpenWorkbook();

                doc = WordHelper.GetDoc(PrintTypeConsts.PrintDeprivationNotificationGibdd, ref wb);
                if (ClientOptionManager.TemplatesType == "2" && doc == null)
                    return;

                if (!item.Inspectorate_Id.HasValue)
                {
                    MdiManager.ShowMessage("У адм. правонарушения отсутсвует привязка к инспекции");
                    return;
                }

                WordHelper.SetTemplate(doc, wb, "FIO1", item.FIO, 140);
                WordHelper.SetTemplate(doc, wb, "FIO2", item.FIO, 70);
                WordHelper.SetTemplate(doc, wb, "FIO3", item.FIO, 70);

                PersonView person = null;
                CommonCertificateOperation cert = null;
                Inspectorate certInspectorate = null;
                using (var unitOfWork = new UnitOfWork(false))
                {
                    person = new PersonViewDAO(unitOfWork).GetPersonByFIOAndBirthdateAllInspectorates(item.Firstname, item.Surname, item.BirthDate).FirstOrDefault();
                    if (person != null)
                    {
                        if (person.Number.HasValue)
                        {
                            cert = new CommonCertificateOperationDAO(unitOfWork).GetActiveCertificate(person.Number.Value, true);
                            if (cert != null)
                            {
                                if (cert.Inspectorate_Id.HasValue)
                                {
                                    certInspectorate = new InspectorateDAO(unitOfWork).GetById(cert.Inspectorate_Id.Value);
                                }
                            }
                        }
                    }
                }

                if (cert == null)
                {
                    WordHelper.SetTemplate(doc, wb, "CertificateSerieNum",
                                           item.CertificateSerie + " " + item.CertificateNumber);
                    if (item.CertificateIssueDate.HasValue)
                    {
                        WordHelper.SetTemplate(doc, wb, "CertificateIssueDate",
                                               String.Format("{0:dd.MM.yyyy}", item.CertificateIssueDate));
                    }
                    else
                    {
                        WordHelper.SetTemplate(doc, wb, "CertificateIssueDate", " ");
                    }
                }
                else
                {

                    WordHelper.SetTemplate(doc, wb, "CertificateSerieNum",
                                           cert.CertificateSerie + " " + cert.CertificateNumber.ToString());
                    if (cert.OperationDate.HasValue)
                    {
                        WordHelper.SetTemplate(doc, wb, "CertificateIssueDate",
                                               String.Format("{0:dd.MM.yyyy}", cert.OperationDate));
                    }
                    else
                    {
                        WordHelper.SetTemplate(doc, wb, "CertificateIssueDate", " ");
                    }
                }

                WordHelper.SetTemplate(doc, wb, "CertificateIssued",
                                       certInspectorate != null ? certInspectorate.Name : item.CertificateIssuedBy, 50);
                WordHelper.SetTemplate(doc, wb, "PersonAddress", person != null ? ReportHelper.RemoveCommas(person.Address, ClientOptionManager.RemoveCommas) : " ", 100);

                // Only the year of the birth date is printed; a missing birth date prints a space.
                WordHelper.SetTemplate(doc, wb, "PersonBirthYear", item.BirthDate.HasValue ? item.BirthDate.Value.Year.ToString() : " ");

                WordHelper.SetTemplate(doc, wb, "DecisionNumber", String.Format("{0}", item.CourtOrderNumber));
                // When no count is set, ToString on the empty nullable yields an empty string
                // here, not the single space the person notice writes.
                if (item.DeprivationMonthCount.HasValue)
                {
                    WordHelper.SetTemplate(doc, wb, "DeprivationMonthes", item.DeprivationMonthCount.ToString());
                }
                else
                {
                    WordHelper.SetTemplate(doc, wb, "DeprivationMonthes", item.DeprivationMonthCount.ToString());
                }

                if (item.DeliveryDate.HasValue)
                {
                    WordHelper.SetTemplate(doc, wb, "ReturnUntilDate",
                                           String.Format("{0:dd.MM.yyyy}", item.DeliveryDate));
                }
                else
                {
                    WordHelper.SetTemplate(doc, wb, "ReturnUntilDate", " ");
                }

                WordHelper.SetTemplate(doc, wb, "Inspectorate", Current.Inspectorate.ShortPrintName);
                // The received date is always printed blank.
                WordHelper.SetTemplate(doc, wb, "DateReceived", " ");

                WordHelper.SetTemplate(doc, wb, "Office", Current.Inspector.Post);
                WordHelper.SetTemplate(doc, wb, "InspectorName", Current.Inspector.InitialsName);

            }
            catch (Exception exc)
            {
                MdiManager.ShowMessage("Ошибка при печати уведомления о лишении", exc);

            }
            finally
            {
                WordHelper.ReleaseWord(wb);
            }
        }
    }
}
