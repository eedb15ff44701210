/*
 * Declares the metadata model for report forms: forms made of sections, columns, rows and cells,
 * with title items, controls and settings. The collections carry a form or section code, and the
 * cell, row and column scoping codes are nullable so they may be left unset. IFormDescription is
 * the light entry that a form list holds, and IForm extends it with the full structure.
 * IMetaFormStorage is the internal source for form lookups by key or index, with every call taking
 * the context. IOrderedDictionary joins ordered access with typed keyed access.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Belrenix.Common;

namespace Belrenix.MetaData
{
    public enum CellType
    {
        Number,
        Char,
        Date,
        Unknown
    }
    public enum FormValidationType
    {
        /// <summary>
        /// Выполняется всегда
        /// </summary>
        Always,
        /// <summary>
        /// Выполняется после подтверждения выдачи предупреждения
        /// </summary>
        Prompt,
        /// <summary>
        /// Не выполняется
        /// </summary>
        Skip,
        /// <summary>
        /// Draft and Check are aliases with the same values as Skip and Prompt, so either name
        /// compares and parses to the same member, and ToString may print either name.
        /// </summary>
        Draft = Skip,
        Check = Prompt
    }
    /// <summary>
    /// Status carried by MetaControlException; Core.GetUserData uses ReportNotFound when the
    /// session holds no report data.
    /// </summary>
    public enum MetaControlExceptionStatus
    {
        ReportNotFound
    }
    public interface ICell
    {
        string ColumnCode { get; set; }
        string DefaultValue { get; set; }
        string DictionaryName { get; set; }
        string Format { get; set; }
        int InputTypeCode { get; set; }
        long RowCode { get; set; }
        long SectionCode { get; set; }
        int ValidateTypeCode { get; set; }
        string Validation { get; set; }
    }
    /// <summary>
    /// The nullable codes let a cell collection leave its section, row or column unset.
    /// </summary>
    public interface ICellCollection : ICollection<ICell>
    {
        string ColumnCode { get; set; }
        long? RowCode { get; set; }
        long? SectionCode { get; set; }
    }
    public interface IColumn
    {
        string Code { get; }
        string CodeType { get; }
        ICell DefaultCell { get; }
        string Fld { get; }
        string Name { get; }
        int NB { get; }
        long SectionCode { get; }
    }
    public interface IColumnCollection : ICollection<IColumn>
    {
        long? SectionCode { get; set; }
    }
    public interface IControl
    {
        string Condition { get; }
        int ID { get; }
        string Name { get; }
        string Rule { get; }
        string Period { get; }
        decimal Delta { get; }
        int Drob { get; }
    }
    public interface IControlCollection : ICollection<IControl>
    {
        long FormCode { get; }
    }
    public interface IFormDescription
    {
        long FormCode { get; }
        string Name { get; }
        DateTime Date { get; }
        MetaForm Form { get; }
    }
    public interface IForm : IFormDescription
    {
        string Obj { get; }
        string OKUD { get; }
        int Idp { get; }
        string Idp_name { get; }
        int Code { get; }
        string Shifr { get; }
        bool MultiKO { get; }
        string WH { get; }
        string Version { get; }
        string FormatVersion { get; }
        ISectionCollection Sections { get; }
        IControlCollection Controls { get; }
        ITitleItemCollection Title { get; }
        IFormSettings Settings { get; }
    }
    public interface IFormCollection : ICollection<IFormDescription>
    {
        DateTime? DateFrom { get; set; }
    }
    public interface IFormSettings
    {
        string this[string key] { get; set; }
    }
    /// <summary>
    /// Every lookup takes the context, so the answers can depend on the current request or session.
    /// </summary>
    internal interface IMetaFormStorage
    {
        IFormDescription GetForm(string key, IContext context);
        bool ContainsKey(string key, IContext context);
        IEnumerable<IFormDescription> GetCollection(IContext context);
        int GetCount(IContext context);
        IFormDescription GetIndexValue(int i, IContext context);
        string GetIndexKey(int i, IContext context);
    }
    /// <summary>
    /// Adds typed, index-based access on top of the non-generic IOrderedDictionary; its Add returns
    /// an int, whereas IDictionary's Add returns nothing.
    /// </summary>
    internal interface IOrderedDictionary<TKey, TValue> : IOrderedDictionary, IDictionary<TKey, TValue>
    {
        int Add(TKey key, TValue value);
        void Insert(int index, TKey key, TValue value);
        void SetAt(int index, TValue value);
        TValue GetAt(int index);
    }
    public interface IRow
    {
        ICellCollection Cells { get; }
        string Code { get; }
        string CodeType { get; }
        string Grv { get; }
        string Name { get; }
        int NB { get; }
        long SectionCode { get; }
    }
    public interface IRowCollection : ICollection<IRow>
    {
        long? SectionCode { get; set; }
    }
    public interface ISection
    {
        long Code { get; }
        IColumnCollection Columns { get; }
        string Name { get; }
        int NB { get; }
        IRowCollection Rows { get; }
        string CodeType { get; }
    }
    public interface ISectionCollection : ICollection<ISection>
    {
        long FormCode { get; }
    }
    public interface ITitleItem
    {
        string Field { get; }
        string Name { get; }
        string Dictionary { get; }
    }
    public interface ITitleItemCollection : ICollection<ITitleItem>
    {
        long FormCode { get; }
    }
}
