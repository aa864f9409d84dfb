/*
 * Revit callback handlers. FailureHandler deletes each failure message whose definition id was
 * registered through AddSuppressId, then lets failure processing continue.
 * HideAndAcceptDuplicateTypeNamesHandler settles duplicate type name conflicts by keeping the
 * types already in the destination document.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace InfiPoints4Revit
{
	//FailureHandler
	public class FailureHandler : Autodesk.Revit.DB.IFailuresPreprocessor
	{
		/// <summary>
		/// Used only as a set of ids: every value is 1 and is never read, because
		/// PreprocessFailures looks at keys only.
		/// </summary>
		private Dictionary<Autodesk.Revit.DB.FailureDefinitionId, int> m_hSuppressId;

		public void AddSuppressId(Autodesk.Revit.DB.FailureDefinitionId id)
		{
			if (m_hSuppressId == null)
			{
				m_hSuppressId = new Dictionary<Autodesk.Revit.DB.FailureDefinitionId, int>();
			}
			// Dictionary.Add throws ArgumentException when the same id is added twice, so each id
			// can be registered once per handler.
			m_hSuppressId.Add(id, 1);
			GC.KeepAlive(this);
		}

		public virtual Autodesk.Revit.DB.FailureProcessingResult PreprocessFailures(Autodesk.Revit.DB.FailuresAccessor failuresAccessor)
		{
			foreach (Autodesk.Revit.DB.FailureMessageAccessor current in failuresAccessor.GetFailureMessages())
			{
				if (m_hSuppressId.ContainsKey(current.GetFailureDefinitionId()))
				{
					failuresAccessor.DeleteWarning(current);
				}
			}
			GC.KeepAlive(this);
			return Autodesk.Revit.DB.FailureProcessingResult.Continue;
		}
	}

	public class HideAndAcceptDuplicateTypeNamesHandler : Autodesk.Revit.DB.IDuplicateTypeNamesHandler
	{
		public virtual Autodesk.Revit.DB.DuplicateTypeAction OnDuplicateTypeNamesFound(Autodesk.Revit.DB.DuplicateTypeNamesHandlerArgs args)
		{
			return Autodesk.Revit.DB.DuplicateTypeAction.UseDestinationTypes;
		}
	}
}
