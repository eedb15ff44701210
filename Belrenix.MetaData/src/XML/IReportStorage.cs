/*
 * Declares a source for the previous report's user data, and the kinds of error found while
 * loading a report from XML, such as missing or badly formatted codes.
 */
namespace Belrenix.MetaData.XML
{
    public interface IReportStorage
	{
		UserData GetPreviousReport();
	}
    public enum XmlLoadErrorType
    {
        NotReport,
        NoFormCode,
        NoYear,
        WrongFormatYear,
        NoAttrName,
        NoAttrValue,
        NoSectionsContainer,
        NoSectionCode,
        WrongFormatSectionCode,
        NoSection,
        NoRowCode,
        WrongFormatRowCode,
        NoRow,
        SingleRowHasSpecifics,
        MultyRowHasNoSpecifics,
        WrongCountSpecifics,
        ConstRowHasData,
        NoColumnCode,
        WrongFormatColumnCode,
        NoColumn,
        ConstColumnHasData,
    }
}
