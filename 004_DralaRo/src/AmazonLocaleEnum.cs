namespace DralaRo
{
    // Amazon SOAP API's supported locale
    // https://images-na.ssl-images-amazon.com/images/G/01/rainier/help/dev-guide/soap/SoapCodeSnippets.html
    public enum AmazonLocaleEnum
    {
        /// <summary>
        /// Implicit values follow this order, so inserting a locale shifts the later ones (US is
        /// 7).
        /// </summary>
        CA,
        CN,
        FR,
        DE,
        IT,
        JP,
        UK,
        US
    }
}
