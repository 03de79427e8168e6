/*
 * Attribute that marks a class, at most once and inherited by subclasses, with a BasicEditorType
 * that is read back through EditorType.
 */
using System;

namespace VelriRex.KnownObjects
{
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
   public class EditorTypeAttribute : Attribute
   {
      private BasicEditorType _editorType = BasicEditorType.Standalone;

      public EditorTypeAttribute(BasicEditorType editorType)
      {
         _editorType = editorType;
      }

      public BasicEditorType EditorType
      {
         get { return _editorType; }
      }
   }
}
