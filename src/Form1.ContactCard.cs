/*
 * Writes the contact details carried by a message header to a plain text file and points the
 * form's preview at that file. ExportContactCard walks a fixed list of contact properties in
 * order. For each property that is set, it builds a record of the form Label:"value"; and passes
 * the whole record through TextFormatter.CleanText. It then appends the record as its own line to
 * a single StringBuilder. Address-list properties first go through TextFormatter.FormatAddressList
 * and are dropped when that yields nothing, while the other properties are written whenever they
 * are not null. At the end the buffer is written to All_Attributes.txt under the form's
 * tempDirectory field, replacing any earlier export.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Management;
using System.IO;

namespace GardeLin
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Takes the header whose contactInfoData is exported. The header itself must not be null,
        /// because its field is read before any check is made. When contactInfoData is null the
        /// method returns without writing anything or touching the preview, so an earlier
        /// All_Attributes.txt and the preview stay as they were. There is no return value: the file
        /// on disk and the preview's Url are the method's only results.
        /// </summary>
        private void ExportContactCard(clsMessageHeader inputMessageHeader)
        {
            // Local alias for the contact data. Every property below is read from this one object,
            // and the single null test guarding the whole export is made on it, not on the header.
            ContactInfoData inputContactInfoData = inputMessageHeader.contactInfoData;
            // Collects every finished record in the order the blocks run. Nothing touches disk
            // until all properties have been processed, so the file is produced by one write at
            // the end rather than record by record.
            StringBuilder outputAllAttributes = new StringBuilder();
            // Working buffer shared by every block. Each block starts by assigning its own label
            // to it, so nothing carries over from one block to the next. This includes the bare
            // label prefix left behind when an address list turns out empty.
            string input = string.Empty;
            // Only gate for the whole export: a null contact means no records, no file and no
            // preview change. Inside it there is no test for an empty result. A contact whose
            // properties are all null still produces an empty All_Attributes.txt, and the preview
            // is then pointed at that empty file.
            if (inputContactInfoData != null)
            {
                // First of six address-list blocks, which follow a stricter rule than the rest. A
                // non-null list is not enough: it must also format to a non-empty string. An empty
                // list therefore produces no line at all, rather than a record such as
                // OPFContactCopyDefaultEmailAddress:"";.
                if (inputContactInfoData.OPFContactCopyDefaultEmailAddress != null)
                {
                    // The label is assigned before the emptiness test result is known. If the test
                    // fails, this prefix is never appended and is simply overwritten by the next
                    // block's assignment.
                    input = "OPFContactCopyDefaultEmailAddress:\"";
                    // FormatAddressList is called here only to test its result, and again two
                    // lines down to use it, so each list is formatted twice. A change to one of
                    // the two calls has to be mirrored in the other, or the test and the written
                    // text can disagree.
                    if (!string.IsNullOrEmpty(TextFormatter.FormatAddressList(inputContactInfoData.OPFContactCopyDefaultEmailAddress)))
                    {
                        input += TextFormatter.FormatAddressList(inputContactInfoData.OPFContactCopyDefaultEmailAddress);
                        // The closing quote and semicolon end every record. Together with the
                        // AppendLine that follows, each record occupies its own line, and that
                        // line break is the only separator between records.
                        input += "\";";
                        // CleanText runs on the complete record, including the label, the quotes
                        // and the semicolon, not on the value alone. Whatever it strips or
                        // rewrites can therefore also reach those fixed characters.
                        input = TextFormatter.CleanText(input);
                        // Only the cleaned text is added to the builder, so the raw property value
                        // never reaches the file directly.
                        outputAllAttributes.Append(input);
                        // AppendLine adds Environment.NewLine, so the file's line endings follow
                        // the platform the program runs on.
                        outputAllAttributes.AppendLine();
                    }
                }
                // Same two-step test for the default IM address: the record is written only when
                // the list formats to some text.
                if (inputContactInfoData.OPFContactCopyDefaultIMAddress != null)
                {
                    input = "OPFContactCopyDefaultIMAddress:\"";
                    if (!string.IsNullOrEmpty(TextFormatter.FormatAddressList(inputContactInfoData.OPFContactCopyDefaultIMAddress)))
                    {
                        input += TextFormatter.FormatAddressList(inputContactInfoData.OPFContactCopyDefaultIMAddress);
                        input += "\";";
                        input = TextFormatter.CleanText(input);
                        outputAllAttributes.Append(input);
                        outputAllAttributes.AppendLine();
                    }
                }
                // The unnumbered e-mail list and lists 1 and 2 are exported as three separate
                // records under their own labels. Nothing here merges them or removes an address
                // that appears in more than one list.
                if (inputContactInfoData.OPFContactCopyEmailAddressList != null)
                {
                    input = "OPFContactCopyEmailAddressList:\"";
                    if (!string.IsNullOrEmpty(TextFormatter.FormatAddressList(inputContactInfoData.OPFContactCopyEmailAddressList)))
                    {
                        input += TextFormatter.FormatAddressList(inputContactInfoData.OPFContactCopyEmailAddressList);
                        input += "\";";
                        input = TextFormatter.CleanText(input);
                        outputAllAttributes.Append(input);
                        outputAllAttributes.AppendLine();
                    }
                }
                if (inputContactInfoData.OPFContactCopyEmailAddressList1 != null)
                {
                    input = "OPFContactCopyEmailAddressList1:\"";
                    if (!string.IsNullOrEmpty(TextFormatter.FormatAddressList(inputContactInfoData.OPFContactCopyEmailAddressList1)))
                    {
                        input += TextFormatter.FormatAddressList(inputContactInfoData.OPFContactCopyEmailAddressList1);
                        input += "\";";
                        input = TextFormatter.CleanText(input);
                        outputAllAttributes.Append(input);
                        outputAllAttributes.AppendLine();
                    }
                }
                if (inputContactInfoData.OPFContactCopyEmailAddressList2 != null)
                {
                    input = "OPFContactCopyEmailAddressList2:\"";
                    if (!string.IsNullOrEmpty(TextFormatter.FormatAddressList(inputContactInfoData.OPFContactCopyEmailAddressList2)))
                    {
                        input += TextFormatter.FormatAddressList(inputContactInfoData.OPFContactCopyEmailAddressList2);
                        input += "\";";
                        input = TextFormatter.CleanText(input);
                        outputAllAttributes.Append(input);
                        outputAllAttributes.AppendLine();
                    }
                }
                // Last of the address-list blocks. From the next block on, the only condition for
                // writing a record is that the property is not null.
                if (inputContactInfoData.OPFContactCopyIMAddressList != null)
                {
                    input = "OPFContactCopyIMAddressList:\"";
                    if (!string.IsNullOrEmpty(TextFormatter.FormatAddressList(inputContactInfoData.OPFContactCopyIMAddressList)))
                    {
                        input += TextFormatter.FormatAddressList(inputContactInfoData.OPFContactCopyIMAddressList);
                        input += "\";";
                        input = TextFormatter.CleanText(input);
                        outputAllAttributes.Append(input);
                        outputAllAttributes.AppendLine();
                    }
                }
                // From here on, each block tests only for null. A property holding an empty string
                // still produces a record such as OPFContactCopyDueDateTime:"";. An empty record
                // and a missing record therefore mean different things in the output.
                if (inputContactInfoData.OPFContactCopyDueDateTime != null)
                {
                    input = "OPFContactCopyDueDateTime:\"";
                    // The value is joined by string concatenation, so its text is whatever the
                    // value's own ToString yields. Any date or number format therefore comes from
                    // the property's type, not from this method.
                    input += inputContactInfoData.OPFContactCopyDueDateTime;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyStartDateTime != null)
                {
                    // The start date record follows the due date record, so the two always appear
                    // in that order, whichever date is earlier.
                    input = "OPFContactCopyStartDateTime:\"";
                    input += inputContactInfoData.OPFContactCopyStartDateTime;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyAnniversary != null)
                {
                    input = "OPFContactCopyAnniversary:\"";
                    input += inputContactInfoData.OPFContactCopyAnniversary;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // Phone numbers are copied as they are, with no normalising of digits or
                // separators. The same number typed two different ways gives two different record
                // texts.
                if (inputContactInfoData.OPFContactCopyAssistantPhone != null)
                {
                    input = "OPFContactCopyAssistantPhone:\"";
                    input += inputContactInfoData.OPFContactCopyAssistantPhone;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // Free-text attributes such as this one and the blood type below are not
                // validated. Any non-null value, however short, becomes a record.
                if (inputContactInfoData.OPFContactCopyAstrologySign != null)
                {
                    input = "OPFContactCopyAstrologySign:\"";
                    input += inputContactInfoData.OPFContactCopyAstrologySign;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyBloodType != null)
                {
                    input = "OPFContactCopyBloodType:\"";
                    input += inputContactInfoData.OPFContactCopyBloodType;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyBusinessFax != null)
                {
                    input = "OPFContactCopyBusinessFax:\"";
                    input += inputContactInfoData.OPFContactCopyBusinessFax;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // The home page value is written as plain text between the quotes. This method
                // applies no URL check or encoding to it.
                if (inputContactInfoData.OPFContactCopyBusinessHomePage != null)
                {
                    input = "OPFContactCopyBusinessHomePage:\"";
                    input += inputContactInfoData.OPFContactCopyBusinessHomePage;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // BusinessPhone2 is written before BusinessPhone because the order of records is
                // exactly the order of these blocks, neither alphabetical nor grouped. Anything
                // reading the file has to find records by label, not by position.
                if (inputContactInfoData.OPFContactCopyBusinessPhone2 != null)
                {
                    input = "OPFContactCopyBusinessPhone2:\"";
                    input += inputContactInfoData.OPFContactCopyBusinessPhone2;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // Age is tested only against null. If its type is a nullable number, a value of
                // zero still passes and is written as OPFContactCopyAge:"0";.
                if (inputContactInfoData.OPFContactCopyAge != null)
                {
                    input = "OPFContactCopyAge:\"";
                    input += inputContactInfoData.OPFContactCopyAge;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // Birthday is exported separately from Age above. Neither is derived from the
                // other, so each can be present or absent on its own, and their values are never
                // compared.
                if (inputContactInfoData.OPFContactCopyBirthday != null)
                {
                    input = "OPFContactCopyBirthday:\"";
                    input += inputContactInfoData.OPFContactCopyBirthday;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyBusinessCity != null)
                {
                    input = "OPFContactCopyBusinessCity:\"";
                    input += inputContactInfoData.OPFContactCopyBusinessCity;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // Company falls inside the run of business records. When it is null, that one
                // record is missing, but the business fields around it are still written.
                if (inputContactInfoData.OPFContactCopyBusinessCompany != null)
                {
                    input = "OPFContactCopyBusinessCompany:\"";
                    input += inputContactInfoData.OPFContactCopyBusinessCompany;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyBusinessPhone != null)
                {
                    input = "OPFContactCopyBusinessPhone:\"";
                    input += inputContactInfoData.OPFContactCopyBusinessPhone;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // CellPhone sits between BusinessPhone and BusinessCountry in the output, again
                // because output order is block order.
                if (inputContactInfoData.OPFContactCopyCellPhone != null)
                {
                    input = "OPFContactCopyCellPhone:\"";
                    input += inputContactInfoData.OPFContactCopyCellPhone;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyBusinessCountry != null)
                {
                    input = "OPFContactCopyBusinessCountry:\"";
                    input += inputContactInfoData.OPFContactCopyBusinessCountry;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyBusinessDepartment != null)
                {
                    input = "OPFContactCopyBusinessDepartment:\"";
                    input += inputContactInfoData.OPFContactCopyBusinessDepartment;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyBusinessOffice != null)
                {
                    input = "OPFContactCopyBusinessOffice:\"";
                    input += inputContactInfoData.OPFContactCopyBusinessOffice;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyBusinessState != null)
                {
                    input = "OPFContactCopyBusinessState:\"";
                    input += inputContactInfoData.OPFContactCopyBusinessState;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyBusinessStreetAddress != null)
                {
                    input = "OPFContactCopyBusinessStreetAddress:\"";
                    input += inputContactInfoData.OPFContactCopyBusinessStreetAddress;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyBusinessTitle != null)
                {
                    input = "OPFContactCopyBusinessTitle:\"";
                    input += inputContactInfoData.OPFContactCopyBusinessTitle;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyBusinessZip != null)
                {
                    input = "OPFContactCopyBusinessZip:\"";
                    input += inputContactInfoData.OPFContactCopyBusinessZip;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // DisplayName is exported on its own. Nothing here builds it from the first,
                // middle and last names, or checks that they agree.
                if (inputContactInfoData.OPFContactCopyDisplayName != null)
                {
                    input = "OPFContactCopyDisplayName:\"";
                    input += inputContactInfoData.OPFContactCopyDisplayName;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyFirstName != null)
                {
                    // Worked case: with FirstName set to Sam, the steps give
                    // OPFContactCopyFirstName:"Sam";, then CleanText runs, then a newline is
                    // added. With FirstName null, no record appears. With FirstName an empty
                    // string, the record is OPFContactCopyFirstName:"";.
                    input = "OPFContactCopyFirstName:\"";
                    input += inputContactInfoData.OPFContactCopyFirstName;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyLastName != null)
                {
                    input = "OPFContactCopyLastName:\"";
                    input += inputContactInfoData.OPFContactCopyLastName;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyModDate != null)
                {
                    input = "OPFContactCopyModDate:\"";
                    input += inputContactInfoData.OPFContactCopyModDate;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // Notes and NotesPlain are written as two separate records, even when they carry
                // the same text.
                if (inputContactInfoData.OPFContactCopyNotes != null)
                {
                    input = "OPFContactCopyNotes:\"";
                    // The value is placed between the quotes with no escaping added by this
                    // method. A quote character or line break inside the notes reaches the file
                    // unless CleanText changes it. In that case one record can contain extra
                    // quotes or span several lines of the file.
                    input += inputContactInfoData.OPFContactCopyNotes;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyNotesPlain != null)
                {
                    input = "OPFContactCopyNotesPlain:\"";
                    input += inputContactInfoData.OPFContactCopyNotesPlain;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // FlagStatus and ContactType have no Copy in their property names, and their
                // labels match those names exactly. Each label is a literal string typed in its
                // block, not derived from the property.
                if (inputContactInfoData.OPFContactGetFlagStatus != null)
                {
                    input = "OPFContactGetFlagStatus:\"";
                    input += inputContactInfoData.OPFContactGetFlagStatus;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactType != null)
                {
                    input = "OPFContactType:\"";
                    input += inputContactInfoData.OPFContactType;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // The home address is split into separate records for city, country, state, street
                // and zip. The other-address group below uses a different sequence that mixes in
                // fax and phone: city, country, fax, phone, state, street, zip.
                if (inputContactInfoData.OPFContactCopyHomeCity != null)
                {
                    input = "OPFContactCopyHomeCity:\"";
                    input += inputContactInfoData.OPFContactCopyHomeCity;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyHomeCountry != null)
                {
                    input = "OPFContactCopyHomeCountry:\"";
                    input += inputContactInfoData.OPFContactCopyHomeCountry;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyHomeState != null)
                {
                    input = "OPFContactCopyHomeState:\"";
                    input += inputContactInfoData.OPFContactCopyHomeState;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyHomeStreetAddress != null)
                {
                    input = "OPFContactCopyHomeStreetAddress:\"";
                    input += inputContactInfoData.OPFContactCopyHomeStreetAddress;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyHomeZip != null)
                {
                    input = "OPFContactCopyHomeZip:\"";
                    input += inputContactInfoData.OPFContactCopyHomeZip;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // Children is written as a single record. If the value holds several names, they
                // stay together inside one quoted string.
                if (inputContactInfoData.OPFContactCopyChildren != null)
                {
                    input = "OPFContactCopyChildren:\"";
                    input += inputContactInfoData.OPFContactCopyChildren;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // Custom data 1 to 5 use labels of the pattern OPFContactCopyCustom<n>Data. Four
                // more custom data fields near the end use OPFContactCopyCustomData<n> instead, so
                // the output carries two label spellings for custom data.
                if (inputContactInfoData.OPFContactCopyCustom1Data != null)
                {
                    input = "OPFContactCopyCustom1Data:\"";
                    input += inputContactInfoData.OPFContactCopyCustom1Data;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyCustom2Data != null)
                {
                    input = "OPFContactCopyCustom2Data:\"";
                    input += inputContactInfoData.OPFContactCopyCustom2Data;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyCustom3Data != null)
                {
                    input = "OPFContactCopyCustom3Data:\"";
                    input += inputContactInfoData.OPFContactCopyCustom3Data;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyCustom4Data != null)
                {
                    input = "OPFContactCopyCustom4Data:\"";
                    input += inputContactInfoData.OPFContactCopyCustom4Data;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyCustom5Data != null)
                {
                    input = "OPFContactCopyCustom5Data:\"";
                    input += inputContactInfoData.OPFContactCopyCustom5Data;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // Three custom dates follow, then four custom phones, each number as its own
                // record. A gap, such as date 2 null while dates 1 and 3 are set, just leaves that
                // label out; no placeholder is written.
                if (inputContactInfoData.OPFContactCopyCustomDate1 != null)
                {
                    input = "OPFContactCopyCustomDate1:\"";
                    input += inputContactInfoData.OPFContactCopyCustomDate1;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyCustomDate2 != null)
                {
                    input = "OPFContactCopyCustomDate2:\"";
                    input += inputContactInfoData.OPFContactCopyCustomDate2;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyCustomDate3 != null)
                {
                    input = "OPFContactCopyCustomDate3:\"";
                    input += inputContactInfoData.OPFContactCopyCustomDate3;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyCustomPhone1 != null)
                {
                    input = "OPFContactCopyCustomPhone1:\"";
                    input += inputContactInfoData.OPFContactCopyCustomPhone1;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyCustomPhone2 != null)
                {
                    input = "OPFContactCopyCustomPhone2:\"";
                    input += inputContactInfoData.OPFContactCopyCustomPhone2;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyCustomPhone3 != null)
                {
                    input = "OPFContactCopyCustomPhone3:\"";
                    input += inputContactInfoData.OPFContactCopyCustomPhone3;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyCustomPhone4 != null)
                {
                    input = "OPFContactCopyCustomPhone4:\"";
                    input += inputContactInfoData.OPFContactCopyCustomPhone4;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // This record is separate from OPFContactCopyChildren above. The two values are
                // never combined or compared.
                if (inputContactInfoData.OPFContactCopyFuriganaChildrensNames != null)
                {
                    input = "OPFContactCopyFuriganaChildrensNames:\"";
                    input += inputContactInfoData.OPFContactCopyFuriganaChildrensNames;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // Home fax and the two home phones come after the custom fields rather than next
                // to the home address records. Home details are therefore split across two places
                // in the output.
                if (inputContactInfoData.OPFContactCopyHomeFax != null)
                {
                    input = "OPFContactCopyHomeFax:\"";
                    input += inputContactInfoData.OPFContactCopyHomeFax;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyHomePhone != null)
                {
                    input = "OPFContactCopyHomePhone:\"";
                    input += inputContactInfoData.OPFContactCopyHomePhone;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyHomePhone2 != null)
                {
                    input = "OPFContactCopyHomePhone2:\"";
                    input += inputContactInfoData.OPFContactCopyHomePhone2;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // The home web page has its own label, distinct from
                // OPFContactCopyBusinessHomePage. A contact can contribute both records with
                // different values.
                if (inputContactInfoData.OPFContactCopyHomeWebPage != null)
                {
                    input = "OPFContactCopyHomeWebPage:\"";
                    input += inputContactInfoData.OPFContactCopyHomeWebPage;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyInterests != null)
                {
                    input = "OPFContactCopyInterests:\"";
                    input += inputContactInfoData.OPFContactCopyInterests;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // MiddleName is written well after FirstName and LastName, once more following
                // block order rather than name order.
                if (inputContactInfoData.OPFContactCopyMiddleName != null)
                {
                    input = "OPFContactCopyMiddleName:\"";
                    input += inputContactInfoData.OPFContactCopyMiddleName;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyNickName != null)
                {
                    input = "OPFContactCopyNickName:\"";
                    input += inputContactInfoData.OPFContactCopyNickName;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // The other-address group runs from here through the zip code. Fax and phone
                // numbers sit inside it, between country and state.
                if (inputContactInfoData.OPFContactCopyOtherCity != null)
                {
                    input = "OPFContactCopyOtherCity:\"";
                    input += inputContactInfoData.OPFContactCopyOtherCity;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyOtherCountry != null)
                {
                    input = "OPFContactCopyOtherCountry:\"";
                    input += inputContactInfoData.OPFContactCopyOtherCountry;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyOtherFax != null)
                {
                    input = "OPFContactCopyOtherFax:\"";
                    input += inputContactInfoData.OPFContactCopyOtherFax;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyOtherPhone != null)
                {
                    input = "OPFContactCopyOtherPhone:\"";
                    input += inputContactInfoData.OPFContactCopyOtherPhone;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyOtherState != null)
                {
                    input = "OPFContactCopyOtherState:\"";
                    input += inputContactInfoData.OPFContactCopyOtherState;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyOtherStreetAddress != null)
                {
                    input = "OPFContactCopyOtherStreetAddress:\"";
                    input += inputContactInfoData.OPFContactCopyOtherStreetAddress;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyOtherZip != null)
                {
                    input = "OPFContactCopyOtherZip:\"";
                    input += inputContactInfoData.OPFContactCopyOtherZip;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyPager != null)
                {
                    input = "OPFContactCopyPager:\"";
                    input += inputContactInfoData.OPFContactCopyPager;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCopyRadioPhone != null)
                {
                    input = "OPFContactCopyRadioPhone:\"";
                    input += inputContactInfoData.OPFContactCopyRadioPhone;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // The label keeps the word Set exactly as it appears in the property name. Up to
                // this point every label equals its property name, or the formatter call's
                // argument for address lists.
                if (inputContactInfoData.OPFContactCopySetNameSuffix != null)
                {
                    input = "OPFContactCopySetNameSuffix:\"";
                    input += inputContactInfoData.OPFContactCopySetNameSuffix;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // The spouse's name is written as given. Nothing here links it to the children
                // records.
                if (inputContactInfoData.OPFContactCopySpousesName != null)
                {
                    input = "OPFContactCopySpousesName:\"";
                    input += inputContactInfoData.OPFContactCopySpousesName;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // This title is separate from OPFContactCopyBusinessTitle, and both records can
                // appear with different values.
                if (inputContactInfoData.OPFContactCopyTitle != null)
                {
                    input = "OPFContactCopyTitle:\"";
                    input += inputContactInfoData.OPFContactCopyTitle;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // From here to the end, the label is not the property name. OPFContactCustomData5
                // is written as OPFContactCopyCustomData5, and the same applies to data 6 to 8 and
                // the main phone. Searching the file for these property names finds nothing. The
                // label also differs from OPFContactCopyCustom5Data above, so both can appear in
                // one file.
                if (inputContactInfoData.OPFContactCustomData5 != null)
                {
                    input = "OPFContactCopyCustomData5:\"";
                    input += inputContactInfoData.OPFContactCustomData5;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // Same label rewrite as data 5: the property OPFContactCustomData6 appears in the
                // file as OPFContactCopyCustomData6.
                if (inputContactInfoData.OPFContactCustomData6 != null)
                {
                    input = "OPFContactCopyCustomData6:\"";
                    input += inputContactInfoData.OPFContactCustomData6;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCustomData7 != null)
                {
                    input = "OPFContactCopyCustomData7:\"";
                    input += inputContactInfoData.OPFContactCustomData7;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                if (inputContactInfoData.OPFContactCustomData8 != null)
                {
                    input = "OPFContactCopyCustomData8:\"";
                    input += inputContactInfoData.OPFContactCustomData8;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }
                // The main phone block is the last one. When present, its record ends the file,
                // and the file ends with a newline whenever at least one record was written.
                if (inputContactInfoData.OPFContactMainPhone != null)
                {
                    input = "OPFContactCopyMainPhone:\"";
                    input += inputContactInfoData.OPFContactMainPhone;
                    input += "\";";
                    input = TextFormatter.CleanText(input);
                    outputAllAttributes.Append(input);
                    outputAllAttributes.AppendLine();
                }

                // The path is joined with a literal backslash rather than Path.Combine.
                // tempDirectory must hold an absolute path, because new Uri below throws
                // UriFormatException on a relative one. The fixed file name means each export
                // overwrites the previous file.
                string strOutputPath = tempDirectory + @"\All_Attributes.txt";
                // A StreamWriter constructed from a path alone creates the file, or truncates an
                // existing one, and writes UTF-8 without a byte order mark. If the directory does
                // not exist, the constructor throws DirectoryNotFoundException and nothing after
                // it runs.
                StreamWriter textWriter = new StreamWriter(strOutputPath);
                // The whole export becomes one string and is written with a single call, so the
                // file holds exactly the builder's contents.
                string allAttributezString = outputAllAttributes.ToString();
                textWriter.Write(allAttributezString);
                // Close flushes the buffered text to disk and releases the file. It has to come
                // before the preview is pointed at the path; otherwise the file could still be
                // incomplete or held open when the preview reads it.
                textWriter.Close();

                // Checked after Close, so the preview is only redirected when the file is actually
                // there.
                if (File.Exists(strOutputPath))
                {
                    previewBrowser.Url = new Uri(strOutputPath);
                }
            }
        }
    }
}
