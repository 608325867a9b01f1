namespace QRMAKERADLib
{
    /// <summary>
    /// Disponibiliza os tipos de códigos suportados
    /// </summary>
    public enum enumCodeType
    {
        /// <summary>
        /// Every value in these enums is sent to the control as a raw number. Renumbering or
        /// reordering a member changes what the control produces.
        /// </summary>
        QR = 0,

        EAN13 = 1,
        EAN8 = 2,
        UPCA = 3,
        UPCE = 4,
        Codabar = 5,
        ITF = 6,
        STF = 7,
        Code39 = 8,
        Code93 = 9,
        Code128 = 10,
        EAN128 = 11,
        MSI = 12,
        Code11 = 13,
        Plessey = 14,
        MaxiCode = 15,
        PDF417 = 16,
        DataMatrix = 17,
        Composite = 18,
        RSS = 19,
        iQR = 20,
    }

    /// <summary>
    /// Disponibiliza modelos de QR CODE suportados
    /// </summary>
    public enum enumModelNo
    {
        /// <summary>
        /// The numbering starts at 1, so 0 is not a named model.
        /// </summary>
        Model1 = 1,
        Model2 = 2,
        microQR = 3,
        QR_GS1 = 4,
    }

    /// <summary>
    /// Disponibiliza os modelos de composite suportados
    /// </summary>
    public enum enumCompositeModel
    {
        /// <summary>
        /// Up to UPCECCB, odd values are the CCA variant and even values are the CCB variant, for
        /// example EAN8CCA = 17 and EAN8CCB = 18. From EAN128CCA onward this pairing no longer
        /// holds.
        /// </summary>
        RSS14StdCCA = 1,
        RSS14StdCCB = 2,
        RSS14TrncCCA = 3,
        RSS14TrncCCB = 4,
        RSS14StkCCA = 5,
        RSS14StkCCB = 6,
        RSS14StkOmniCCA = 7,
        RSS14StkOmniCCB = 8,
        RSSLmtCCA = 9,
        RSSLmtCCB = 10,
        RSSExpCCA = 11,
        RSSExpCCB = 12,
        RSSExpStkCCA = 13,
        RSSExpStkCCB = 14,
        EAN13CCA = 15,
        EAN13CCB = 16,
        EAN8CCA = 17,
        EAN8CCB = 18,
        UPCACCA = 19,
        UPCACCB = 20,
        UPCECCA = 21,
        UPCECCB = 22,
        EAN128CCA = 23,
        EAN128CCB = 24,
        EAN128CCC = 25,
        RSSLmt2011CCA = 26,
        RSSLmt2011CCB = 27,
    }

    /// <summary>
    /// Determina a rotação da imagem desejada
    /// </summary>
    public enum enumRotate
    {
        /// <summary>
        /// The value times 90 gives the degrees, for example D270 = 3 gives 270.
        /// </summary>
        D0 = 0,
        D90 = 1,
        D180 = 2,
        D270 = 3,
    }

    /// <summary>
    /// Configura On/Off
    /// </summary>
    public enum enumOnOff
    {
        /// <summary>
        /// Off is 0 and On is 1, so casting a bool-like int keeps its meaning only for these two
        /// values.
        /// </summary>
        Off = 0,
        On = 1,
    }

    /// <summary>
    /// Opções para EAN/UPC
    /// </summary>
    public enum enumOptEANUPC
    {
        StandardE = 0,
        AddOn = 1,
    }

    /// <summary>
    /// Opções para ITF
    /// </summary>
    public enum enumOptITF
    {
        StandardI = 0,
        BearerBar = 1,
    }

    /// <summary>
    /// Disponibiliza opção STF
    /// </summary>
    public enum enumOptSTF
    {
        NormalSS = 0,
        ShortSS = 1,
    }

    /// <summary>
    /// Opções para PLESSEY
    /// </summary>
    public enum enumOptPLESSEY
    {
        Dual = 0,
        SingleP = 1,
        Anker = 2,
    }

    /// <summary>
    /// Opções para CODE128
    /// </summary>
    public enum enumOptCODE128
    {
        SetA = 0,
        SetB = 1,
        SetC = 2,
        SetAuto = 3,
    }

    /// <summary>
    /// Disponibiliza opção SHOW CHARACTERS
    /// </summary>
    public enum enumChrDisplay
    {
        /// <summary>
        /// DspOn3mm and DspOnUser follow the plain on and off settings as values 2 and 3.
        /// </summary>
        DspOff = 0,
        DspOn = 1,
        DspOn3mm = 2,
        DspOnUser = 3,
    }

    /// <summary>
    /// Configura o layout da legenda
    /// </summary>
    public enum enumDivDraw
    {
        Div_1 = 0,
        Div_Horz = 1,
        Div_Vert = 2,
    }

    /// <summary>
    /// Opções de redundância de erros
    /// </summary>
    public enum enumEccLevel
    {
        /// <summary>
        /// L through H run from 0 to 3. S = 4 is kept for microQR, as the comment below states.
        /// </summary>
        L = 0,
        M = 1,
        Q = 2,
        H = 3,

        /// <summary>
        /// Configura geração de código (microQR Code) com redundância fixada em S.
        /// </summary>
        S = 4,
    }

    /// <summary>
    /// Disponibiliza tipos de PDF417 suportados
    /// </summary>
    public enum enumPDF417Model
    {
        Standard = 1,
        Truncated = 2,
        MicroPDF417 = 3,
    }

    /// <summary>
    /// Disponibiliza os níveis de redundância do PDF417
    /// </summary>
    public enum enumPDF417Ecc
    {
        /// <summary>
        /// Padrão: Geração configura automatico Level
        /// </summary>
        Auto = 0,
        /// <summary>
        /// Each PDFn level is n + 1, for example PDF3 = 4, because 0 is taken by Auto.
        /// </summary>
        PDF0 = 1,
        PDF1 = 2,
        PDF2 = 3,
        PDF3 = 4,
        PDF4 = 5,
        PDF5 = 6,
        PDF6 = 7,
        PDF7 = 8,
        PDF8 = 9,
    }

    /// <summary>
    /// Disponibiliza níveis de HW Ratio do PDF417
    /// </summary>
    public enum enumPDF417HWratio
    {
        /// <summary>
        /// The ratios start at 1, so 0 is not a named ratio.
        /// </summary>
        PDFratio81 = 1,
        PDFratio41 = 2,
        PDFratio21 = 3,
        PDFratio11 = 4,
        PDFratio12 = 5,
        PDFratio14 = 6,
        PDFratio18 = 7,
    }

    /// <summary>
    /// Disponibiliza os tipos de DataMatrix
    /// </summary>
    public enum enumDmxModel
    {
        /// <summary>
        /// The GS1 variants come after the plain square and rectangular models as values 3 and 4.
        /// </summary>
        Square = 1,
        Rectangular = 2,
        Sqr_GS1 = 3,
        Rect_GS1 = 4,
    }

    /// <summary>
    /// Disponibiliza os tipos de RSS suportados
    /// </summary>
    public enum enumRSSModel
    {
        RSS14Std = 1,
        RSS14Trnc = 2,
        RSS14Stk = 3,
        RSS14StkOmni = 4,
        RSSLmt = 5,
        RSSExp = 6,
        RSSExpStk = 7,
        RSSLmt2011 = 8,
    }

    /// <summary>
    /// Disponibiliza modelos suportados de aztec
    /// </summary>
    public enum enumAztecModel
    {
        FullRange = 1,
        Compact = 2,
        Runes = 3,
    }

    /// <summary>
    /// Disponibiliza os modos do maxicode
    /// </summary>
    public enum enumMaxiCodeMode
    {
        /// <summary>
        /// Each ModeN is N − 1, for example Mode4 = 3, so the numeric value is not the mode number.
        /// </summary>
        Mode2 = 1,
        Mode3 = 2,
        Mode4 = 3,
        Mode5 = 4,
    }
}
