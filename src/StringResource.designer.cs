#pragma warning disable 1591

namespace Garnebex.Courier.Common.DomainsLayer {
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class StringResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResource() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garnebex.Courier.Common.DomainsLayer.StringResource", typeof(StringResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Абстрактное устройство.
        /// </summary>
        public static string AbstractDevice {
            get {
                return ResourceManager.GetString("AbstractDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Функция приложения.
        /// </summary>
        public static string ApplicationFunction {
            get {
                return ResourceManager.GetString("ApplicationFunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Функция для роли приложения.
        /// </summary>
        public static string ApplicationFunctionAccessRight {
            get {
                return ResourceManager.GetString("ApplicationFunctionAccessRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Регистрация приложения.
        /// </summary>
        public static string AppRegistration {
            get {
                return ResourceManager.GetString("AppRegistration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Строковое поле.
        /// </summary>
        public static string ByteArrayColumnEntity {
            get {
                return ResourceManager.GetString("ByteArrayColumnEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение поля в записи таблицы (справочника).
        /// </summary>
        public static string CellEntity {
            get {
                return ResourceManager.GetString("CellEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Строковое поле.
        /// </summary>
        public static string ColorColumnEntity {
            get {
                return ResourceManager.GetString("ColorColumnEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Описание приложений клиента.
        /// </summary>
        public static string CourierApplicationTypeDesctiption {
            get {
                return ResourceManager.GetString("CourierApplicationTypeDesctiption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки доступа к приложениям на хостах.
        /// </summary>
        public static string CourierAppPermissionsPerHosts {
            get {
                return ResourceManager.GetString("CourierAppPermissionsPerHosts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Описание типов доменных объектов Курьера.
        /// </summary>
        public static string CourierDomainTypeDesc {
            get {
                return ResourceManager.GetString("CourierDomainTypeDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Строковое поле.
        /// </summary>
        public static string DateTimeColumnEntity {
            get {
                return ResourceManager.GetString("DateTimeColumnEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Столбец по умолчанию.
        /// </summary>
        public static string DefaultRowsAdder {
            get {
                return ResourceManager.GetString("DefaultRowsAdder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запись по умолчанию.
        /// </summary>
        public static string DefaultRowsToEntity {
            get {
                return ResourceManager.GetString("DefaultRowsToEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Операционная.
        /// </summary>
        public static string DevicesOperating {
            get {
                return ResourceManager.GetString("DevicesOperating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип устройств.
        /// </summary>
        public static string DevicesTypes {
            get {
                return ResourceManager.GetString("DevicesTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Инфо об устройствах.
        /// </summary>
        public static string DevicesTypesDependences {
            get {
                return ResourceManager.GetString("DevicesTypesDependences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Документ.
        /// </summary>
        public static string Document {
            get {
                return ResourceManager.GetString("Document", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Папки с документами.
        /// </summary>
        public static string DocumentsFolder {
            get {
                return ResourceManager.GetString("DocumentsFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Числовое поле (плавающая точка).
        /// </summary>
        public static string DoubleColumnEntity {
            get {
                return ResourceManager.GetString("DoubleColumnEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Описание событий Курьер.
        /// </summary>
        public static string Event {
            get {
                return ResourceManager.GetString("Event", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Preferences.EventCardSchema (версия 1).
        /// </summary>
        public static string EventCardSchemaVersion1 {
            get {
                return ResourceManager.GetString("EventCardSchemaVersion1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Preferences.EventCardSchema 2.
        /// </summary>
        public static string EventCardSchemaVersion2 {
            get {
                return ResourceManager.GetString("EventCardSchemaVersion2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Импорт событий (существующая программа).
        /// </summary>
        public static string EventDescription {
            get {
                return ResourceManager.GetString("EventDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подключение событий Курьера к клиентскому приложению / импортированным событиям..
        /// </summary>
        public static string EventImportDescription {
            get {
                return ResourceManager.GetString("EventImportDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подключение событий Курьера к собственным событиям клиентского приложения..
        /// </summary>
        public static string EventLockConnectionDescription {
            get {
                return ResourceManager.GetString("EventLockConnectionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Реакция на наступление события.
        /// </summary>
        public static string EventReaction {
            get {
                return ResourceManager.GetString("EventReaction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Действия, связанные с реакцией на событие.
        /// </summary>
        public static string EventReactionAction {
            get {
                return ResourceManager.GetString("EventReactionAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Классификатор событий.
        /// </summary>
        public static string EventsClassifier {
            get {
                return ResourceManager.GetString("EventsClassifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение состояния события.
        /// </summary>
        public static string EventStageChange {
            get {
                return ResourceManager.GetString("EventStageChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Экспорт событий Курьера в базу-приемник клиентского приложения..
        /// </summary>
        public static string ExportEventConnectionDescription {
            get {
                return ResourceManager.GetString("ExportEventConnectionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подразделения ПЧ.
        /// </summary>
        public static string FireDepartment {
            get {
                return ResourceManager.GetString("FireDepartment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неправильный формат.
        /// </summary>
        public static string FormatError {
            get {
                return ResourceManager.GetString("FormatError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отношение шлюза к серверу.
        /// </summary>
        public static string GateToServerRelation {
            get {
                return ResourceManager.GetString("GateToServerRelation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Схема графическая.
        /// </summary>
        public static string GrScheme {
            get {
                return ResourceManager.GetString("GrScheme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Привязка к объекту графического объекта схемы.
        /// </summary>
        public static string GrSchemeDummyRef {
            get {
                return ResourceManager.GetString("GrSchemeDummyRef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл графических объектов схем.
        /// </summary>
        public static string GrSchemeFile {
            get {
                return ResourceManager.GetString("GrSchemeFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Папка графических объектов схем.
        /// </summary>
        public static string GrSchemeFolder {
            get {
                return ResourceManager.GetString("GrSchemeFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Точка графической схемы.
        /// </summary>
        public static string GrSchemePoint {
            get {
                return ResourceManager.GetString("GrSchemePoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Привязка к полигону.
        /// </summary>
        public static string GrSchemePolygonRef {
            get {
                return ResourceManager.GetString("GrSchemePolygonRef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Привязка к графическому объекту схемы.
        /// </summary>
        public static string GrSchemeRectRef {
            get {
                return ResourceManager.GetString("GrSchemeRectRef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Представлениe графической схемы.
        /// </summary>
        public static string GrSchemeView {
            get {
                return ResourceManager.GetString("GrSchemeView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Договор охраны.
        /// </summary>
        public static string GuardContract {
            get {
                return ResourceManager.GetString("GuardContract", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объекты охраны.
        /// </summary>
        public static string GuardObject {
            get {
                return ResourceManager.GetString("GuardObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проект охраны.
        /// </summary>
        public static string GuardProject {
            get {
                return ResourceManager.GetString("GuardProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Зоны охраны.
        /// </summary>
        public static string GuardZone {
            get {
                return ResourceManager.GetString("GuardZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Хост-компьютер.
        /// </summary>
        public static string Host {
            get {
                return ResourceManager.GetString("Host", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сотрудники.
        /// </summary>
        public static string Human {
            get {
                return ResourceManager.GetString("Human", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расширение доменных объектов Курьера.
        /// </summary>
        public static string HumanDescription {
            get {
                return ResourceManager.GetString("HumanDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Числовое поле.
        /// </summary>
        public static string IntColumnEntity {
            get {
                return ResourceManager.GetString("IntColumnEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Состояния обслуживания.
        /// </summary>
        public static string MaintenanceState {
            get {
                return ResourceManager.GetString("MaintenanceState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отсутствуют данные.
        /// </summary>
        public static string NoData {
            get {
                return ResourceManager.GetString("NoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объекты охраны, до конца не определены.
        /// </summary>
        public static string OrphanGuardObjectsContainer {
            get {
                return ResourceManager.GetString("OrphanGuardObjectsContainer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Событие.
        /// </summary>
        public static string RawEvent {
            get {
                return ResourceManager.GetString("RawEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Карточка события.
        /// </summary>
        public static string RawEventCard {
            get {
                return ResourceManager.GetString("RawEventCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип для событий.
        /// </summary>
        public static string RawEventIdentity {
            get {
                return ResourceManager.GetString("RawEventIdentity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип для событий с глобальным Id.
        /// </summary>
        public static string RawEventIdentityGuid {
            get {
                return ResourceManager.GetString("RawEventIdentityGuid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ссылочное поле.
        /// </summary>
        public static string ReferenceColumnEntity {
            get {
                return ResourceManager.GetString("ReferenceColumnEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Таблица (Справочник).
        /// </summary>
        public static string ReferenceEntity {
            get {
                return ResourceManager.GetString("ReferenceEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Реализации связей между объектами.
        /// </summary>
        public static string Relation {
            get {
                return ResourceManager.GetString("Relation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Описание связей между объектами.
        /// </summary>
        public static string RelationDescription {
            get {
                return ResourceManager.GetString("RelationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Формат выгрузки данных.
        /// </summary>
        public static string ReplExport {
            get {
                return ResourceManager.GetString("ReplExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настроенный экспортируемый параметр.
        /// </summary>
        public static string ReplField {
            get {
                return ResourceManager.GetString("ReplField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Формат загрузки данных.
        /// </summary>
        public static string ReplImport {
            get {
                return ResourceManager.GetString("ReplImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сопоставление колонок и ссылок таблиц.
        /// </summary>
        public static string ReplRelation {
            get {
                return ResourceManager.GetString("ReplRelation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расписание репликации.
        /// </summary>
        public static string ReplSchedule {
            get {
                return ResourceManager.GetString("ReplSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сервер репликации.
        /// </summary>
        public static string ReplServer {
            get {
                return ResourceManager.GetString("ReplServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ограничение для связи.
        /// </summary>
        public static string Restriction {
            get {
                return ResourceManager.GetString("Restriction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Права доступа.
        /// </summary>
        public static string Rights {
            get {
                return ResourceManager.GetString("Rights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Роль.
        /// </summary>
        public static string Role {
            get {
                return ResourceManager.GetString("Role", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запись (таблицы или справочника).
        /// </summary>
        public static string RowEntity {
            get {
                return ResourceManager.GetString("RowEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Схема данных для свойства Parameters таблицы StoredTokens.
        /// </summary>
        public static string SessionTokenParametersSchema {
            get {
                return ResourceManager.GetString("SessionTokenParametersSchema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Связки по вариу используемого оборудования.
        /// </summary>
        public static string SoftPacket {
            get {
                return ResourceManager.GetString("SoftPacket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Токены безопасности (cуррентная сессия).
        /// </summary>
        public static string StoredToken {
            get {
                return ResourceManager.GetString("StoredToken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Строковое поле.
        /// </summary>
        public static string StringColumnEntity {
            get {
                return ResourceManager.GetString("StringColumnEntity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Территории служб Курьера.
        /// </summary>
        public static string Territory {
            get {
                return ResourceManager.GetString("Territory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ЦПУ.
        /// </summary>
        public static string Tsus {
            get {
                return ResourceManager.GetString("Tsus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки пользовательского интерфейса.
        /// </summary>
        public static string UserPreferences {
            get {
                return ResourceManager.GetString("UserPreferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Токены безопасности.
        /// </summary>
        public static string WebStoredToken {
            get {
                return ResourceManager.GetString("WebStoredToken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Web-пользователи (для к Интернет-сервера).
        /// </summary>
        public static string WebUserController {
            get {
                return ResourceManager.GetString("WebUserController", resourceCulture);
            }
        }
    }
}
