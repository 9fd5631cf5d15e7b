/*
 * Loads an XDocument from a file. On any failure it throws a plain Exception whose message
 * contains the path and the original message, without attaching the original exception as its
 * inner exception.
 */
using System;
using System.Xml.Linq;

namespace DevExpress.Garsator.ThemeDesigner {
    public static class XDocumentHelper {
        public static System.Xml.Linq.XDocument LoadXDocument(string path) {
            try {
                return System.Xml.Linq.XDocument.Load(path);
            }
            catch(Exception ex) {
                throw new Exception("\r\nParsing: " + path + "\r\nException:" + ex.Message);
            }
        }
    }
}
