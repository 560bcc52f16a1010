/*
 * A pass-through base for custom XmlWriters: each abstract property and write method below
 * forwards to the single wrapped writer with its arguments unchanged, adding no buffering or
 * checks of its own. The wrapper keeps no state except that inner writer, so the inner writer
 * decides what is valid in which order and raises any errors. Disposing the wrapper disposes the
 * inner writer as well.
 */
using System;
using System.Xml;

namespace Norvovan.brisaLor.Controls.Tax.Services
{
    /// <summary>
    /// XmlWriter that hands every call on to the writer it wraps, so a subclass changes only what
    /// it overrides (System.Xml's own wrapping writer is internal).
    /// </summary>
    public class XmlWrappingWriter : XmlWriter
    {
        /// <summary>
        /// The inner writer that receives every forwarded call; subclass overrides use it directly
        /// to write their own output in place of the call they replace.
        /// </summary>
        protected XmlWriter writer;

        public XmlWrappingWriter(XmlWriter baseWriter)
        {
            // A null writer is rejected at construction, so no forwarded call can fail later on a
            // null reference.
            writer = baseWriter ?? throw new ArgumentNullException(nameof(baseWriter));
        }

        /// <summary>
        /// These state properties report the inner writer's values, so WriteState and Settings
        /// reflect what has really been written through it.
        /// </summary>
        public override XmlWriterSettings Settings => writer.Settings;
        public override WriteState WriteState => writer.WriteState;
        public override string XmlLang => writer.XmlLang;
        public override XmlSpace XmlSpace => writer.XmlSpace;

        public override void WriteStartDocument() => writer.WriteStartDocument();
        public override void WriteStartDocument(bool standalone) => writer.WriteStartDocument(standalone);
        public override void WriteEndDocument() => writer.WriteEndDocument();
        public override void WriteDocType(string name, string pubid, string sysid, string subset) => writer.WriteDocType(name, pubid, sysid, subset);
        public override void WriteStartElement(string prefix, string localName, string ns) => writer.WriteStartElement(prefix, localName, ns);
        public override void WriteEndElement() => writer.WriteEndElement();
        /// <summary>
        /// This is kept separate from WriteEndElement, so a subclass can send WriteEndElement here
        /// to get an explicit end tag instead of a self-closed one.
        /// </summary>
        public override void WriteFullEndElement() => writer.WriteFullEndElement();
        public override void WriteStartAttribute(string prefix, string localName, string ns) => writer.WriteStartAttribute(prefix, localName, ns);
        public override void WriteEndAttribute() => writer.WriteEndAttribute();
        public override void WriteCData(string text) => writer.WriteCData(text);
        public override void WriteComment(string text) => writer.WriteComment(text);
        public override void WriteProcessingInstruction(string name, string text) => writer.WriteProcessingInstruction(name, text);
        public override void WriteEntityRef(string name) => writer.WriteEntityRef(name);
        public override void WriteCharEntity(char ch) => writer.WriteCharEntity(ch);
        public override void WriteWhitespace(string ws) => writer.WriteWhitespace(ws);
        public override void WriteString(string text) => writer.WriteString(text);
        public override void WriteSurrogateCharEntity(char lowChar, char highChar) => writer.WriteSurrogateCharEntity(lowChar, highChar);
        public override void WriteChars(char[] buffer, int index, int count) => writer.WriteChars(buffer, index, count);
        public override void WriteRaw(char[] buffer, int index, int count) => writer.WriteRaw(buffer, index, count);
        public override void WriteRaw(string data) => writer.WriteRaw(data);
        public override void WriteBase64(byte[] buffer, int index, int count) => writer.WriteBase64(buffer, index, count);
        public override void Flush() => writer.Flush();
        public override string LookupPrefix(string ns) => writer.LookupPrefix(ns);

        protected override void Dispose(bool disposing)
        {
            // The wrapper owns the inner writer: disposing flushes and closes it along with the
            // wrapper, so a using block around the wrapper alone is enough.
            if (disposing) writer.Dispose();
            base.Dispose(disposing);
        }
    }
}
