/*
 * Holds the fields of one import record (file name and path, vertical, status, success and failure
 * counts, creator and creation time) and passes its three operations straight to a DLTranslation
 * made in the constructor. InsertImportData hands the passed object on whole, including its
 * counts. UpdateImportData later sets only the status and the two counts for a given ID.
 */
using System;
using LORLARIA.TranslationLayer.DataLayer;

namespace LORLARIA.TranslationLayer.Business
{
    public class ImportTranslation
    {

        private readonly IDLTranslation _IDLTranslation;
        #region PropertyRegion

        public long ID { get; set; }
        public long ID_BusinessVertical { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public string FilePath { get; set; }
        public bool FileStatus { get; set; }
        public string ImportType { get; set; }
        public System.Int32 SuccessCount { get; set; }
        public System.Int32 FailureCount { get; set; }
        public System.Int32 CreatorUserId { get; set; }
        public DateTime CreationDate { get; set; }
        #endregion
        /// <summary>
        /// Each instance builds its own data-layer object, and no other IDLTranslation can be
        /// supplied.
        /// </summary>
        public ImportTranslation()
        {
            _IDLTranslation = new DLTranslation();
        }


        public long GetBusinessVerticalId(int clientId, long verticalId)
        {
            return _IDLTranslation.GetBusinessVerticalId(clientId, verticalId);
        }

        public long InsertImportData(ImportTranslation data)
        {
            return _IDLTranslation.InsertImportData(data);
        }

        public long UpdateImportData(long ID, bool fileStatus, int successCount, int failureCount)
        {
            return _IDLTranslation.UpdateImportData(ID, fileStatus, successCount, failureCount);
        }
    }
}
