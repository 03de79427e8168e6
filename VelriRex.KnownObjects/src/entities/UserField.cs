/*
 * Serializable row holding one user field value for a person's badge. PersonID, Badge and Facility
 * tie it to a holder, and LastUpdated, LastOperator and LastWorkStation record the last change.
 */
using System;
namespace VelriRex.KnownObjects.entities
{
	/// <summary>
	/// UserField:实体类
	/// </summary>
	[Serializable]
	public class UserField
	{    

		#region Model
		public Guid PersonID { get; set; }
		 
		public long Badge { get; set; }
		 
		public int Facility { get; set; }
		 
		public int UserFieldID { get; set; }
		 
		public string UserFieldValue { get; set; }
		        
		public DateTime LastUpdated { get; set; }
		 
		public Guid caObjectID { get; set; }
		 
		public Guid? LastOperator { get; set; }
		 
		public string LastWorkStation { get; set; }
		
		#endregion Model

	}
}
