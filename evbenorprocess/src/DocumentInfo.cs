namespace evbenor.process
{
    /// <summary>
    /// The document type and user a document is sent with: the class and the two certificates.
    /// </summary>
    public class DocumentInfo
    {
        public string DocClass { get; set; }
        public string DocCertHash { get; set; }
        public int DocCertStore { get; set; }
        public string UserCertHash { get; set; }
        public int UserCertStore { get; set; }
    }
}
