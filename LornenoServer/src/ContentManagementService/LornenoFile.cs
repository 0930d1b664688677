namespace Lorneno.Server.ContentManagementService
{
    using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "1.1.4322.573")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://svc.quavatia.com-content/CntntMgmtSrv")]
	public partial class LornenoFile
	{
		private string _strLornenoFileID = null;
		private string _strMasterLornenoFileID = null;
		private string _strParentLornenoFileID = null;
		private string _strName=string.Empty;
		private string _strNewName = null;
		private string _strPath=string.Empty;
		private string _strRootPath=string.Empty;
		private string _strMimeType=string.Empty;
		private string _strEncoding="UTF-8";		
		private string _strModifiedByID = null;		
		private System.DateTime _dtModifiedDate=System.DateTime.MinValue;
		private string _strDeliveryStatusTypeID = null;
		private LornenoEntityType _enLornenoEntityType = LornenoEntityType.File;
		private System.DateTime _dtDeliveredTime = System.DateTime.MinValue;
		private bool _blnIsDirty = false;
		private LornenoFileState _enLornenoFileState = LornenoFileState.UnArbussed;
		private long _lgVersionLength = 0;
		private long _lgLocalLength = 0;
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public string LornenoFileID 
		{
			get 
			{
				return this._strLornenoFileID;
			}
			set 
			{
				this._strLornenoFileID = value;
			}
		}	
	
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public string Name 
		{
			get 
			{
				return this._strName;
			}
			set 
			{
				this._strName = value;
			}
		}	
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public string NewName 
		{
			get 
			{
				return this._strNewName;
			}
			set 
			{
				this._strNewName = value;
			}
		}	
				
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public System.DateTime ModifiedDate 
		{
			get 
			{
				return this._dtModifiedDate;
			}
			set 
			{
				this._dtModifiedDate = value;
			}
		}							
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public System.DateTime DeliveredTime 
		{
			get 
			{
				return this._dtDeliveredTime;
			}
			set 
			{
				this._dtDeliveredTime = value;
			}
		}	

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public string MasterLornenoFileID 
		{
			get 
			{
				return this._strMasterLornenoFileID;
			}
			set 
			{
				this._strMasterLornenoFileID = value;
			}
		}	

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public string ParentLornenoFileID 
		{
			get 
			{
				return this._strParentLornenoFileID;
			}
			set 
			{
				this._strParentLornenoFileID = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public string Path 
		{
			get 
			{
				return this._strPath;
			}
			set 
			{
				this._strPath = value;
			}
		}	
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public string RootPath 
		{
			get 
			{
				return this._strRootPath;
			}
			set
			{
				this._strRootPath = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public string MimeType 
		{
			get 
			{
				return this._strMimeType;
			}
			set 
			{
				this._strMimeType = value;
			}
		}	

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public string Encoding 
		{
			get 
			{
				return this._strEncoding;
			}
			set 
			{
				this._strEncoding = value;
			}
		}	
	
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public string ModifiedByID 
		{
			get 
			{
				return this._strModifiedByID;
			}
			set 
			{
				this._strModifiedByID = value;
			}
		}	

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public string DeliveryStatusTypeID 
		{
			get 
			{
				return this._strDeliveryStatusTypeID;
			}
			set 
			{
				this._strDeliveryStatusTypeID = value;
			}
		}	
	
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public LornenoEntityType EntityType 
		{
			get 
			{
				return this._enLornenoEntityType;
			}
			set 
			{
				this._enLornenoEntityType = value;
			}
		}	
	
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public bool IsDirty 
		{
			get 
			{
				return this._blnIsDirty;
			}
			set 
			{
				this._blnIsDirty = value;
			}
		}	
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
		public LornenoFileState LornenoFileState 
		{
			get 
			{
				return this._enLornenoFileState;
			}
			set 
			{
				this._enLornenoFileState = value;
			}
		}	
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = false)]
		public long VersionLength
		{
			get
			{
				return this._lgVersionLength;
			}
			set
			{
				this._lgVersionLength = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable = false)]
		public long LocalLength
		{
			get
			{
				return this._lgLocalLength;
			}
			set
			{
				this._lgLocalLength = value;
			}
		}	
	}
}
