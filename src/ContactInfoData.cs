/*
 * Holds one contact's fields as a flat set of read-write properties, each backed by its own
 * private field with no logic beyond storing and returning the value. Every value starts null
 * until a caller sets it, because no constructor or initializer gives defaults. The list
 * properties therefore also start null rather than empty, so readers must check for null before
 * iterating or adding. Dates, ages, flags and permissions are all kept as text with no parsing or
 * checks, so whatever format a caller chooses passes through unchanged.
 */
using System.Collections.Generic;

namespace GardeLin
{
    /// <summary>
    /// The class defines no constructor, methods or equality override, so two instances holding
    /// identical values still compare unequal under default reference equality. Copying one contact
    /// into another must be done property by property.
    /// </summary>
    public class ContactInfoData
    {

        /// <summary>
        /// This holds a whole list, not a single entry. Nothing here links it to the address lists
        /// below, so a default entry need not appear in any of them, and changing those lists
        /// leaves this one as it was.
        /// </summary>
        List<OLMEmailAddress> defaultEmailAddress;
        /// <summary>
        /// The getter returns the stored reference itself, and the setter keeps the reference it is
        /// given. Adding to a list read from here, or changing a list after passing it in,
        /// therefore changes what this object holds. Assigning null is accepted, and later reads
        /// then return null.
        /// </summary>
        public List<OLMEmailAddress> OPFContactCopyDefaultEmailAddress
        {
            get { return defaultEmailAddress; }
            set { defaultEmailAddress = value; }
        }

        /// <summary>
        /// This uses the same element type as the email fields but has its own field, so setting it
        /// never touches the email defaults.
        /// </summary>
        List<OLMEmailAddress> defaultIMAddress;
        public List<OLMEmailAddress> OPFContactCopyDefaultIMAddress
        {
            get { return defaultIMAddress; }
            set { defaultIMAddress = value; }
        }

        /// <summary>
        /// This list and the ones suffixed 1 and 2 each have their own field. Nothing here merges
        /// or deduplicates them, so the same entry can sit in more than one list, and replacing one
        /// list leaves the other two untouched.
        /// </summary>
        List<OLMEmailAddress> emailAddressList;
        public List<OLMEmailAddress> OPFContactCopyEmailAddressList
        {
            get { return emailAddressList; }
            set { emailAddressList = value; }
        }
        List<OLMEmailAddress> emailAddressList1;
        public List<OLMEmailAddress> OPFContactCopyEmailAddressList1
        {
            get { return emailAddressList1; }
            set { emailAddressList1 = value; }
        }
        List<OLMEmailAddress> emailAddressList2;
        public List<OLMEmailAddress> OPFContactCopyEmailAddressList2
        {
            get { return emailAddressList2; }
            set { emailAddressList2 = value; }
        }

        /// <summary>
        /// This list is independent of the IM default list above. Adding an entry here does not
        /// make it a default, and the reverse is also true.
        /// </summary>
        List<OLMEmailAddress> imAddressList;
        public List<OLMEmailAddress> OPFContactCopyIMAddressList
        {
            get { return imAddressList; }
            set { imAddressList = value; }
        }

        /// <summary>
        /// The due and start values are free text with no ordering check. A start later than the
        /// due value is stored without complaint, and any comparison needs parsing by the caller.
        /// </summary>
        string dueDateTime;
        public string OPFContactCopyDueDateTime
        {
            get { return dueDateTime; }
            set { dueDateTime = value; }
        }
        string startDateTime;
        public string OPFContactCopyStartDateTime
        {
            get { return startDateTime; }
            set { startDateTime = value; }
        }
        string anniversary;
        public string OPFContactCopyAnniversary
        {
            get { return anniversary; }
            set { anniversary = value; }
        }
        string assistantPhone;
        public string OPFContactCopyAssistantPhone
        {
            get { return assistantPhone; }
            set { assistantPhone = value; }
        }
        string astrologySign;
        public string OPFContactCopyAstrologySign
        {
            get { return astrologySign; }
            set { astrologySign = value; }
        }
        string bloodType;
        public string OPFContactCopyBloodType
        {
            get { return bloodType; }
            set { bloodType = value; }
        }
        string businessFax;
        public string OPFContactCopyBusinessFax
        {
            get { return businessFax; }
            set { businessFax = value; }
        }
        string businessHomePage;
        public string OPFContactCopyBusinessHomePage
        {
            get { return businessHomePage; }
            set { businessHomePage = value; }
        }
        string businessPhone2;
        public string OPFContactCopyBusinessPhone2
        {
            get { return businessPhone2; }
            set { businessPhone2 = value; }
        }
        /// <summary>
        /// These permission values are strings, not booleans. Whatever text is assigned comes back
        /// unchanged, so the code that writes them and the code that reads them must agree on the
        /// encoding. Null here only means the value was never set.
        /// </summary>
        string canDelete;

        public string OPFContactCanDelete
        {
            get { return canDelete; }
            set { canDelete = value; }
        }
        string canEdit;
        public string OPFContactCanEdit
        {
            get { return canEdit; }
            set { canEdit = value; }
        }
        /// <summary>
        /// The age is stored, not computed from the birthday below. Updating one leaves the other
        /// alone, so the two can disagree.
        /// </summary>
        string age;
        public string OPFContactCopyAge
        {
            get { return age; }
            set { age = value; }
        }
        string birthday;
        public string OPFContactCopyBirthday
        {
            get { return birthday; }
            set { birthday = value; }
        }
        string businessCity;
        public string OPFContactCopyBusinessCity
        {
            get { return businessCity; }
            set { businessCity = value; }
        }
        string businessCompany;
        public string OPFContactCopyBusinessCompany
        {
            get { return businessCompany; }
            set { businessCompany = value; }
        }
        string businessPhone;
        public string OPFContactCopyBusinessPhone
        {
            get { return businessPhone; }
            set { businessPhone = value; }
        }
        string cellPhone;
        public string OPFContactCopyCellPhone
        {
            get { return cellPhone; }
            set { cellPhone = value; }
        }
        /// <summary>
        /// Each business address part has its own field and is set separately. A contact can
        /// therefore hold a city with no street or country, and readers must not assume the parts
        /// come together.
        /// </summary>
        string businessCountry;
        public string OPFContactCopyBusinessCountry
        {
            get { return businessCountry; }
            set { businessCountry = value; }
        }
        string businessDepartment;
        public string OPFContactCopyBusinessDepartment
        {
            get { return businessDepartment; }
            set { businessDepartment = value; }
        }
        string businessOffice;
        public string OPFContactCopyBusinessOffice
        {
            get { return businessOffice; }
            set { businessOffice = value; }
        }
        string businessState;
        public string OPFContactCopyBusinessState
        {
            get { return businessState; }
            set { businessState = value; }
        }
        string businessStreetAddress;
        public string OPFContactCopyBusinessStreetAddress
        {
            get { return businessStreetAddress; }
            set { businessStreetAddress = value; }
        }
        string businessTitle;
        public string OPFContactCopyBusinessTitle
        {
            get { return businessTitle; }
            set { businessTitle = value; }
        }
        string businessZip;
        public string OPFContactCopyBusinessZip
        {
            get { return businessZip; }
            set { businessZip = value; }
        }
        string contactImage;
        public string OPFContactCopyContactImage
        {
            get { return contactImage; }
            set { contactImage = value; }
        }
        /// <summary>
        /// The display name is a separate field, not built from the first, middle and last names.
        /// Setting those names leaves it exactly as it was.
        /// </summary>
        string displayName;
        public string OPFContactCopyDisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }
        string firstName;
        public string OPFContactCopyFirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }
        string lastName;
        public string OPFContactCopyLastName
        {
            get { return lastName; }
            set { lastName = value; }
        }
        string modDate;
        public string OPFContactCopyModDate
        {
            get { return modDate; }
            set { modDate = value; }
        }
        /// <summary>
        /// The notes and the plain notes are stored independently. Setting one neither fills nor
        /// clears the other, so keeping them in step is up to the caller.
        /// </summary>
        string notes;
        public string OPFContactCopyNotes
        {
            get { return notes; }
            set { notes = value; }
        }
        string notesPlain;
        public string OPFContactCopyNotesPlain
        {
            get { return notesPlain; }
            set { notesPlain = value; }
        }
        string flagStatus;
        /// <summary>
        /// Despite the Get in its name, this is an ordinary read-write property like the rest, and
        /// assignment stores the text directly.
        /// </summary>
        public string OPFContactGetFlagStatus
        {
            get { return flagStatus; }
            set { flagStatus = value; }
        }
        /// <summary>
        /// This is text, not a boolean, and nothing here reads it to change how any other field
        /// behaves.
        /// </summary>
        string isJapaneseContact;
        public string OPFContactIsJapaneseContact
        {
            get { return isJapaneseContact; }
            set { isJapaneseContact = value; }
        }
        /// <summary>
        /// The type is held as free text. No check limits the values it may take.
        /// </summary>
        string contactType;
        public string OPFContactType
        {
            get { return contactType; }
            set { contactType = value; }
        }
        /// <summary>
        /// The home address parts work like the business ones: each is optional and separate, with
        /// no combined address produced here.
        /// </summary>
        string homeCity;
        public string OPFContactCopyHomeCity
        {
            get { return homeCity; }
            set { homeCity = value; }
        }
        string homeCountry;
        public string OPFContactCopyHomeCountry
        {
            get { return homeCountry; }
            set { homeCountry = value; }
        }
        string homeState;
        public string OPFContactCopyHomeState
        {
            get { return homeState; }
            set { homeState = value; }
        }
        string homeStreetAddress;
        public string OPFContactCopyHomeStreetAddress
        {
            get { return homeStreetAddress; }
            set { homeStreetAddress = value; }
        }
        string homeZip;
        public string OPFContactCopyHomeZip
        {
            get { return homeZip; }
            set { homeZip = value; }
        }
        /// <summary>
        /// The children value and the furigana children value further down are separate fields.
        /// Writing one never fills the other.
        /// </summary>
        string children;
        public string OPFContactCopyChildren
        {
            get { return children; }
            set { children = value; }
        }
        /// <summary>
        /// The custom1Data through custom5Data fields are distinct from the OPFContactCustomData5
        /// to OPFContactCustomData8 properties further down. For example, custom5Data and
        /// customData5 are two separate fields, so writing to one property with 5 in its name
        /// leaves the other unchanged.
        /// </summary>
        string custom1Data;
        public string OPFContactCopyCustom1Data
        {
            get { return custom1Data; }
            set { custom1Data = value; }
        }
        string custom2Data;
        public string OPFContactCopyCustom2Data
        {
            get { return custom2Data; }
            set { custom2Data = value; }
        }
        string custom3Data;
        public string OPFContactCopyCustom3Data
        {
            get { return custom3Data; }
            set { custom3Data = value; }
        }
        string custom4Data;
        public string OPFContactCopyCustom4Data
        {
            get { return custom4Data; }
            set { custom4Data = value; }
        }
        string custom5Data;
        public string OPFContactCopyCustom5Data
        {
            get { return custom5Data; }
            set { custom5Data = value; }
        }
        /// <summary>
        /// The custom dates are text like the other dates here. An unparseable value is stored as
        /// given.
        /// </summary>
        string customDate1;
        public string OPFContactCopyCustomDate1
        {
            get { return customDate1; }
            set { customDate1 = value; }
        }
        string customDate2;
        public string OPFContactCopyCustomDate2
        {
            get { return customDate2; }
            set { customDate2 = value; }
        }
        string customDate3;
        public string OPFContactCopyCustomDate3
        {
            get { return customDate3; }
            set { customDate3 = value; }
        }
        /// <summary>
        /// The custom phones are numbered 1 to 4 with no link to any standard phone field. Setting
        /// one does not fill a missing business or home number.
        /// </summary>
        string customPhone1;
        public string OPFContactCopyCustomPhone1
        {
            get { return customPhone1; }
            set { customPhone1 = value; }
        }
        string customPhone2;
        public string OPFContactCopyCustomPhone2
        {
            get { return customPhone2; }
            set { customPhone2 = value; }
        }
        string customPhone3;
        public string OPFContactCopyCustomPhone3
        {
            get { return customPhone3; }
            set { customPhone3 = value; }
        }
        string customPhone4;
        public string OPFContactCopyCustomPhone4
        {
            get { return customPhone4; }
            set { customPhone4 = value; }
        }
        string furiganaChildrensNames;
        public string OPFContactCopyFuriganaChildrensNames
        {
            get { return furiganaChildrensNames; }
            set { furiganaChildrensNames = value; }
        }
        string homeFax;
        public string OPFContactCopyHomeFax
        {
            get { return homeFax; }
            set { homeFax = value; }
        }
        string homePhone;
        public string OPFContactCopyHomePhone
        {
            get { return homePhone; }
            set { homePhone = value; }
        }
        string homePhone2;
        public string OPFContactCopyHomePhone2
        {
            get { return homePhone2; }
            set { homePhone2 = value; }
        }
        string homeWebPage;
        public string OPFContactCopyHomeWebPage
        {
            get { return homeWebPage; }
            set { homeWebPage = value; }
        }
        string interests;
        public string OPFContactCopyInterests
        {
            get { return interests; }
            set { interests = value; }
        }
        string middleName;
        public string OPFContactCopyMiddleName
        {
            get { return middleName; }
            set { middleName = value; }
        }
        string nickName;
        public string OPFContactCopyNickName
        {
            get { return nickName; }
            set { nickName = value; }
        }
        /// <summary>
        /// The other-address group mirrors the home and business groups, with each part optional
        /// and set on its own.
        /// </summary>
        string otherCity;
        public string OPFContactCopyOtherCity
        {
            get { return otherCity; }
            set { otherCity = value; }
        }
        string otherCountry;
        public string OPFContactCopyOtherCountry
        {
            get { return otherCountry; }
            set { otherCountry = value; }
        }
        string otherFax;
        public string OPFContactCopyOtherFax
        {
            get { return otherFax; }
            set { otherFax = value; }
        }
        string otherPhone;
        public string OPFContactCopyOtherPhone
        {
            get { return otherPhone; }
            set { otherPhone = value; }
        }
        string otherState;
        public string OPFContactCopyOtherState
        {
            get { return otherState; }
            set { otherState = value; }
        }
        string otherStreetAddress;
        public string OPFContactCopyOtherStreetAddress
        {
            get { return otherStreetAddress; }
            set { otherStreetAddress = value; }
        }
        string otherZip;
        public string OPFContactCopyOtherZip
        {
            get { return otherZip; }
            set { otherZip = value; }
        }
        string pager;
        public string OPFContactCopyPager
        {
            get { return pager; }
            set { pager = value; }
        }
        string radioPhone;
        public string OPFContactCopyRadioPhone
        {
            get { return radioPhone; }
            set { radioPhone = value; }
        }
        /// <summary>
        /// Despite the Set in its name, this is a read-write property over the name suffix field,
        /// read back with the same name.
        /// </summary>
        string nameSuffix;
        public string OPFContactCopySetNameSuffix
        {
            get { return nameSuffix; }
            set { nameSuffix = value; }
        }
        string spousesName;
        public string OPFContactCopySpousesName
        {
            get { return spousesName; }
            set { spousesName = value; }
        }
        string title;
        public string OPFContactCopyTitle
        {
            get { return title; }
            set { title = value; }
        }
        /// <summary>
        /// These four properties are backed by customData5 through customData8. They share nothing
        /// with the numbered custom data properties above, even where the digit 5 appears in both
        /// names.
        /// </summary>
        string customData5;
        public string OPFContactCustomData5
        {
            get { return customData5; }
            set { customData5 = value; }
        }
        string customData6;
        public string OPFContactCustomData6
        {
            get { return customData6; }
            set { customData6 = value; }
        }
        string customData7;
        public string OPFContactCustomData7
        {
            get { return customData7; }
            set { customData7 = value; }
        }
        string customData8;
        public string OPFContactCustomData8
        {
            get { return customData8; }
            set { customData8 = value; }
        }
        /// <summary>
        /// The main phone is its own field. Nothing here falls back to the business, home or cell
        /// number when it is null, so a caller who wants a fallback must pick one itself.
        /// </summary>
        string mainPhone;
        public string OPFContactMainPhone
        {
            get { return mainPhone; }
            set { mainPhone = value; }
        }
    }
}
