/*
 * Defines three entity classes that the PIDevEntities context exposes, with a client record at the
 * centre. A client holds collections of attribute families, business verticals and translations.
 * Each attribute family and each business vertical refers back to one client and one Vertical.
 * Collections are created as empty HashSets in constructors, so children can be added to a new
 * object before it is saved. Navigation properties are virtual.
 */
namespace LORLARIA.TranslationLayer.DataLayer
{
    using System;
    using System.Collections.Generic;
    
/// <summary>
/// An attribute family row. ID_CLIENTBASIC is an int, the same type as ClientID, while ID and
/// ID_VERTICALS are long.
/// </summary>
public class ATTRIBUTESFAMILY
{

    public long ID { get; set; }

    public string ATT_FAM_DESC_S { get; set; }

    public string ATT_FAM_DESC_L { get; set; }

    public string ATT_FAM_ORIGIN { get; set; }

    public string TYPE { get; set; }

    public long ID_VERTICALS { get; set; }

    public int ID_CLIENTBASIC { get; set; }

    /// <summary>
    /// The audit columns are all nullable, so a row may lack a creator, a modifier or either date.
    /// Nothing in this class fills them in.
    /// </summary>
    public Nullable<int> CREATEDUSER { get; set; }

    public Nullable<System.DateTime> CREATIONDATE { get; set; }

    public Nullable<int> MODIFIEDUSER { get; set; }

    public Nullable<System.DateTime> MODIFIEDDATE { get; set; }

    /// <summary>
    /// LOCATION_REQUIRED and CONTACT_REQUIRED are plain bools and start as false on a new object.
    /// IsDynamicUI is nullable and stays null until set.
    /// </summary>
    public bool LOCATION_REQUIRED { get; set; }

    public bool CONTACT_REQUIRED { get; set; }

    public Nullable<bool> IsDynamicUI { get; set; }



    /// <summary>
    /// These are virtual so Entity Framework can override them for lazy loading. On an object built
    /// with new they start as null.
    /// </summary>
    public virtual Vertical Vertical { get; set; }

    public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }

}


/// <summary>
/// A business vertical row linking one client to one Vertical. It also carries licence and scanner
/// settings for that pairing.
/// </summary>
public class BUSINESSVERTICAL
{

    public BUSINESSVERTICAL()
    {

        // Setting PI_ImportTranslation to an empty set lets callers add to it at once without a
        // null check.
        this.PI_ImportTranslation = new HashSet<PI_ImportTranslation>();

    }



    public long ID { get; set; }

    public int ID_CLIENTBASIC { get; set; }

    public long ID_VERTICALS { get; set; }

    public Nullable<int> CREATEDUSER { get; set; }

    public Nullable<System.DateTime> CREATIONDATE { get; set; }

    public Nullable<int> MODIFIEDUSER { get; set; }

    public Nullable<System.DateTime> MODIFIEDDATE { get; set; }

    /// <summary>
    /// These switches are nullable bools, so each has three states. Null means never set, and
    /// callers must decide how to read it.
    /// </summary>
    public Nullable<bool> IsActive { get; set; }

    public Nullable<int> LicenseType { get; set; }

    public Nullable<bool> IsScannerEnable { get; set; }

    public Nullable<bool> QRScanner { get; set; }

    public Nullable<bool> LPRScanner { get; set; }

    public string LicenseKey { get; set; }

    public string PortalLink { get; set; }



    public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }

    public virtual Vertical Vertical { get; set; }

    public virtual ICollection<PI_ImportTranslation> PI_ImportTranslation { get; set; }

}


/// <summary>
/// A client account. ClientID is the value DLClient deletes by, and the row with ClientID 0 is the
/// one GetDefaultClients returns.
/// </summary>
public class CH_tblClientBasic
{

    public CH_tblClientBasic()
    {

        // All three child collections start empty rather than null on a newly built client.
        this.ATTRIBUTESFAMILies = new HashSet<ATTRIBUTESFAMILY>();

        this.BUSINESSVERTICALS = new HashSet<BUSINESSVERTICAL>();

        this.Translations = new HashSet<Translation>();

    }



    public int ClientID { get; set; }

    public string ClientCode { get; set; }

    /// <summary>
    /// ClientName is the column GetAllClients matches, ignoring case.
    /// </summary>
    public string ClientName { get; set; }

    public Nullable<int> GestorCommercialId { get; set; }

    public string NIF { get; set; }

    public string Mobile { get; set; }

    public string Phone { get; set; }

    public string Fax { get; set; }

    public string EmailId { get; set; }

    public Nullable<int> ClientTypeId { get; set; }

    public Nullable<int> ClientProfileId { get; set; }

    public Nullable<int> CreatorUserId { get; set; }

    public Nullable<System.DateTime> CreationDate { get; set; }

    public Nullable<int> ModifierUserId { get; set; }

    public Nullable<System.DateTime> ModifiedDate { get; set; }

    public string Observations { get; set; }

    public string URL { get; set; }

    /// <summary>
    /// Every switch from here down is a nullable bool, so a client created with new has each one
    /// null rather than false.
    /// </summary>
    public Nullable<bool> CreateInspectionInOffline { get; set; }

    public Nullable<bool> MobileTicketPrinting { get; set; }

    public Nullable<bool> SendPDFReportEmail { get; set; }

    public Nullable<bool> DistributorRequired { get; set; }

    public Nullable<bool> CreateInspectionInOnline { get; set; }

    public Nullable<bool> CreateQuickInspectionInOnline { get; set; }

    public Nullable<bool> CreateQuickInspectionInOffline { get; set; }

    public Nullable<bool> ShowUnscheduledItems { get; set; }

    public Nullable<bool> ApplyDefaultAnswers { get; set; }

    public string NIFCountryCode { get; set; }

    public string NIFService_Url { get; set; }

    public string Print_Ref1 { get; set; }

    public string Print_Ref2 { get; set; }

    public string Print_Ref3 { get; set; }

    public string ImportData { get; set; }

    public Nullable<bool> UpdateClientInfoTo_Erp { get; set; }

    public Nullable<bool> InspectionCustomer { get; set; }

    public Nullable<bool> InvoicingCustomer { get; set; }

    public string InspAllocation { get; set; }

    public Nullable<int> TicketPrintingFormat { get; set; }

    public Nullable<long> ID_SHLOK_UI { get; set; }

    public string TimeZone { get; set; }

    public Nullable<bool> ManageDelegations { get; set; }

    public Nullable<bool> EnableObjectValidity { get; set; }

    /// <summary>
    /// ObjectValidityIntervals and ObjectValidityIntervalType are free strings, and this class
    /// imposes no format on them.
    /// </summary>
    public string ObjectValidityIntervals { get; set; }

    public string ObjectValidityIntervalType { get; set; }

    public Nullable<int> ValidityRemindDays { get; set; }

    public string Culture { get; set; }

    public string TicketTemplate { get; set; }

    public Nullable<long> ID_PI_Currency { get; set; }

    public Nullable<long> ID_Languages { get; set; }

    public string KeyInvoice_Url { get; set; }

    public string ERP_Customer_URL { get; set; }

    public string ERP_CurrentAccount_URL { get; set; }

    public string Url_UserName { get; set; }

    public string Url_Password { get; set; }

    public Nullable<bool> ERPSearch { get; set; }

    public string ERP_BusinessUnit { get; set; }

    public string ERP_CompanyCode { get; set; }

    public Nullable<bool> EnableInvoice { get; set; }

    public Nullable<int> ID_InvoiceApplicationType { get; set; }

    public string Invoice_AppCode { get; set; }

    public Nullable<int> KeyInvoice_DocumentType { get; set; }

    public string InvoiceAPIKey { get; set; }

    public Nullable<bool> IncludeVATValue { get; set; }

    public Nullable<bool> InvoicePrinting { get; set; }

    public Nullable<bool> IsEnableERPTransactionProcess { get; set; }

    public Nullable<bool> NIFValidation { get; set; }

    public Nullable<bool> APIIntegrationRequired { get; set; }

    public Nullable<bool> EnableSSO { get; set; }



    public virtual ICollection<ATTRIBUTESFAMILY> ATTRIBUTESFAMILies { get; set; }

    /// <summary>
    /// Language is a single reference and is the only navigation property on the client that the
    /// constructor leaves unset.
    /// </summary>
    public virtual Language Language { get; set; }

    public virtual ICollection<BUSINESSVERTICAL> BUSINESSVERTICALS { get; set; }

    public virtual ICollection<Translation> Translations { get; set; }

}

}
