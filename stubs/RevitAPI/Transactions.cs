// Stand-in for Revit's transactions and failure handling (Autodesk.Revit.DB): a transaction keeps
// the document's undo mark, commit hands the failures posted meanwhile to the transaction's
// IFailuresPreprocessor, and the warnings it leaves stay on the document (Document.GetWarnings).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed, Pending, Error, Proceed }

    public class Transaction : IDisposable
    {
        private readonly Document m_doc;
        private TransactionStatus m_eStatus = TransactionStatus.Uninitialized;
        private int m_iMark, m_iPostedMark;
        private FailureHandlingOptions m_hOptions = new FailureHandlingOptions();

        public Transaction(Document document) : this(document, "") { }
        public Transaction(Document document, string name) { m_doc = document; Name = name; }
        public string Name { get; set; }

        public TransactionStatus Start()
        {
            // Start here never checks Name, so the empty name from the one-argument constructor is
            // accepted; Revit's Start() throws when the transaction has no name assigned.
            if (m_eStatus == TransactionStatus.Started || m_doc.m_iOpenTransactions > 0)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("A transaction is already open.");
            m_iMark = m_doc.UndoMark;
            m_iPostedMark = m_doc.m_hPosted.Count;
            m_doc.m_iOpenTransactions++;
            return m_eStatus = TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            EnsureStarted();
            List<FailureMessage> posted = m_doc.m_hPosted.Skip(m_iPostedMark).ToList();
            m_doc.m_hPosted.RemoveRange(m_iPostedMark, posted.Count);
            IFailuresPreprocessor preprocessor = m_hOptions.GetFailuresPreprocessor();
            if (posted.Count > 0 && preprocessor != null)
            {
                FailuresAccessor accessor = new FailuresAccessor(m_doc, posted);
                if (preprocessor.PreprocessFailures(accessor) == FailureProcessingResult.ProceedWithRollBack)
                    return RollBack();
                posted = accessor.Remaining;
            }
            if (posted.Any(f => f.GetSeverity() == FailureSeverity.Error))
                return RollBack();
            m_doc.KeepWarnings(posted);
            m_doc.m_iOpenTransactions--;
            return m_eStatus = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            EnsureStarted();
            m_doc.UndoTo(m_iMark);
            m_doc.m_hPosted.RemoveRange(m_iPostedMark, m_doc.m_hPosted.Count - m_iPostedMark);
            m_doc.m_iOpenTransactions--;
            return m_eStatus = TransactionStatus.RolledBack;
        }

        public FailureHandlingOptions GetFailureHandlingOptions() => m_hOptions;
        public void SetFailureHandlingOptions(FailureHandlingOptions options) { m_hOptions = options; }

        private void EnsureStarted()
        {
            if (m_eStatus != TransactionStatus.Started)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The transaction has not been started.");
        }

        public void Dispose()
        {
            if (m_eStatus == TransactionStatus.Started) RollBack();
        }
    }

    /// <summary>A part of an open transaction that can be rolled back on its own.</summary>
    public class SubTransaction : IDisposable
    {
        private readonly Document m_doc;
        private TransactionStatus m_eStatus = TransactionStatus.Uninitialized;
        private int m_iMark;

        public SubTransaction(Document document) { m_doc = document; }

        public TransactionStatus Start()
        {
            if (m_doc.m_iOpenTransactions == 0)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("A sub-transaction needs an open transaction.");
            m_iMark = m_doc.UndoMark;
            m_doc.m_iOpenTransactions++;
            return m_eStatus = TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            End();
            return m_eStatus = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            End();
            m_doc.UndoTo(m_iMark);
            return m_eStatus = TransactionStatus.RolledBack;
        }

        private void End()
        {
            if (m_eStatus != TransactionStatus.Started)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The sub-transaction has not been started.");
            m_doc.m_iOpenTransactions--;
        }

        public void Dispose()
        {
            if (m_eStatus == TransactionStatus.Started) RollBack();
        }
    }

    // ---- Failures -------------------------------------------------------------------------------

    public enum FailureSeverity { None, Warning, Error, DocumentCorruption }
    public enum FailureProcessingResult { Continue, ProceedWithCommit, WaitForUserInput, ProceedWithRollBack }

    public class FailureDefinitionId : IEquatable<FailureDefinitionId>
    {
        public FailureDefinitionId(Guid guid) { Guid = guid; }
        public Guid Guid { get; }
        public bool Equals(FailureDefinitionId other) => !(other is null) && other.Guid == Guid;
        public override bool Equals(object obj) => Equals(obj as FailureDefinitionId);
        public override int GetHashCode() => Guid.GetHashCode();
    }

    /// <summary>The built-in warnings the stand-in posts.</summary>
    public static class BuiltInFailures
    {
        public static class OverlapFailures
        {
            /// <summary>Two identical instances in the same place.</summary>
            public static FailureDefinitionId DuplicateInstances { get; } = new FailureDefinitionId(new Guid("0e1e3e1c-5c6a-4b57-9a3a-6f4fb5a0c001"));
        }
        public static class InaccurateFailures
        {
            /// <summary>A line or element is slightly off axis.</summary>
            public static FailureDefinitionId InaccurateLine { get; } = new FailureDefinitionId(new Guid("0e1e3e1c-5c6a-4b57-9a3a-6f4fb5a0c002"));
        }
    }

    public class FailureMessageKey { }

    public class FailureMessage
    {
        private readonly FailureDefinitionId m_id;
        public FailureMessage(FailureDefinitionId id) { m_id = id; }
        public FailureDefinitionId GetFailureDefinitionId() => m_id;
        /// <summary>
        /// Every message reports Warning in this stub, whatever its definition, so Commit's
        /// rollback on an Error and DeleteWarning's throw never happen; Revit takes the severity
        /// from the failure's definition, which can be an error.
        /// </summary>
        public FailureSeverity GetSeverity() => FailureSeverity.Warning;
    }

    public class FailureMessageAccessor
    {
        internal readonly FailureMessage m_hMessage;
        internal FailureMessageAccessor(FailureMessage message) { m_hMessage = message; }
        public FailureDefinitionId GetFailureDefinitionId() => m_hMessage.GetFailureDefinitionId();
        public FailureSeverity GetSeverity() => m_hMessage.GetSeverity();
    }

    public class FailuresAccessor
    {
        private readonly Document m_doc;
        internal List<FailureMessage> Remaining { get; }
        internal FailuresAccessor(Document document, List<FailureMessage> posted) { m_doc = document; Remaining = posted.ToList(); }

        public IList<FailureMessageAccessor> GetFailureMessages() => Remaining.Select(m => new FailureMessageAccessor(m)).ToList();
        public void DeleteWarning(FailureMessageAccessor failure)
        {
            if (failure.GetSeverity() != FailureSeverity.Warning)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The failure is not a warning.");
            Remaining.Remove(failure.m_hMessage);
        }
    }

    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }

    public class FailureHandlingOptions
    {
        private IFailuresPreprocessor m_hPreprocessor;
        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor) { m_hPreprocessor = preprocessor; return this; }
        public IFailuresPreprocessor GetFailuresPreprocessor() => m_hPreprocessor;
    }
}
