/*
 * Enumerations for carrier tax-identifier kinds, KSeF invoice file formats, FileHub attachment
 * send modes, and the FA transport and cargo codes. Description attributes hold the Polish display
 * text.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DTO.Enums
{
  /// <summary>
  /// Numbering starts at 1, so the default value 0 matches no member.
  /// </summary>
  public enum CarrierTaxIdentifierType
  {
    [Description("NIP")]
    NIP = 1,
    [Description("Numer VAT-UE")]
    VAT_EU = 2,
    [Description("Identyfikator podatkowy inny")]
    OTHER = 3,
    [Description("Brak identyfikatora")]
    NONE = 4
  }

  /// <summary>
  /// Enum type KSeF invoice file content
  /// </summary>
  public enum KsefInfoiceFileContentType
  {
    /// <summary>
    /// Picks the format GetInvoiceFileContentAsync returns; PdfContent is 0 and so the default.
    /// </summary>
    PdfContent,
    HtmlContent,
  }

  public enum FileHubAttachmentsSendTypeEnum
  {
    SendAll,
    SendOnlyMarkedAsToSend,
    SelectAtDocumentSend,
    DontSend,
    // The send modes of an invoice's attachments the DrasaBex pieces (Lorvomex.PL.Common.eArchive.DrasaBex) switch on
    None,
    ReappendAll,
    AddAttachments,
    NonAttachments,
    DontSendNotification
  }

  /// <summary>
  /// Explicit codes 1 to 9 with no member for 6, so a raw 6 casts to an unnamed value.
  /// </summary>
  public enum KsefTransportV2RodzajTransportu
  {
    [Description("Transport morski")]
    MORSKI = 1,
    [Description("Transport kolejowy")]
    KOLEJOWY = 2,
    [Description("Transport drogowy")]
    DROGOWY = 3,
    [Description("Transport lotniczy")]
    LOTNICZY = 4,
    [Description("Przesyłka pocztowa")]
    PRZESYLKA_POCZTOWA = 5,
    [Description("Stałe instalacje przesyłowe")]
    INSTALACJE_PRZESYLOWE = 7,
    [Description("Żegluga śródlądowa")]
    ZEGLUGA_SRODLADOWA = 8,
    [Description("Transport inny")]
    TRANSPORT_INNY = 9,
  }

  /// <summary>
  /// Codes run 1 to 21, unlike the zero-based Ladunek, which ends at WOREK = 19 and has no
  /// LADUNEK_INNY; for example, PALETA is 13 here and 12 there.
  /// </summary>
  public enum KsefTransportV2Ladunek
  {
    [Description("Bańka")]
    BANKA = 1,
    [Description("Beczka")]
    BECZKA = 2,
    [Description("Butla")]
    BUTLA = 3,
    [Description("Karton")]
    KARTON = 4,
    [Description("Kanister")]
    KANISTER = 5,
    [Description("Klatka")]
    KLATKA = 6,
    [Description("Kontener")]
    KONTENER = 7,
    [Description("Kosz/koszyk")]
    KOSZ = 8,
    [Description("Łubianka")]
    LUBIANKA = 9,
    [Description("Opakowanie zbiorcze")]
    OPAKOWANIE_ZBIORCZE = 10,
    [Description("Paczka")]
    PACZKA = 11,
    [Description("Pakiet")]
    PAKIET = 12,
    [Description("Paleta")]
    PALETA = 13,
    [Description("Pojemnik")]
    POJEMNIK = 14,
    [Description("Pojemnik do ładunków masowych stałych")]
    POJEMNIK_DO_LADUNKOW_STALYCH = 15,
    [Description("Pojemnik do ładunków masowych w postaci płynnej")]
    POJEMNIK_DO_LADUNKOW_PLYNNYCH = 16,
    [Description("Pudełko")]
    PUDELKO = 17,
    [Description("Puszka")]
    PUSZKA = 18,
    [Description("Skrzynia")]
    SKRZYNIA = 19,
    [Description("Worek")]
    WOREK = 20,
    [Description("Ładunek inny")]
    LADUNEK_INNY = 21,
  }
}
