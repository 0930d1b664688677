using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security;
using System.Reflection;
using System.ComponentModel;

namespace Lorneno.Common
{
	/// <summary>
	/// Keeps items in a primary hashtable keyed by the _sPrimaryKey property. Each extra index maps
	/// a lowercased property value to that primary key.
	/// </summary>
	[Serializable()]
	public class IndexedCollectionBase: ICollection
	{
		#region Class Properties
		protected Hashtable InnerHashtable;
		protected NameObjectPair Indexers = new NameObjectPair();
		[CLSCompliant(false)]
		protected		string	_sPrimaryKey;
		[CLSCompliant(false)]
		protected		Type	_EntityType;
		#endregion

		/// <summary>
		/// Serialization constructor; leaves InnerHashtable null and sets no key or entity type.
		/// </summary>
		public IndexedCollectionBase(SerializationInfo info, StreamingContext context)
		{
		}

		public IndexedCollectionBase(string PrimaryKey, Type EntityType)
		{
			//Validate arguments before proceeding
			ArgumentValidation.CheckForEmptyString(PrimaryKey, "PrimaryKey");
			ArgumentValidation.CheckForNullReference(EntityType, "EntityType");

			//Initialize member variables
			_sPrimaryKey	= PrimaryKey;
			_EntityType		= EntityType;
			InnerHashtable	= new Hashtable();
		}

		#region Public Methods

		/// <summary>
		/// Add an index to the collection
		/// </summary>
		/// <param name="UniquePropertyName">Property Name</param>
		public void AddIndexer(string UniquePropertyName)
		{
			//Validate argument before proceeding
			ArgumentValidation.CheckForInvalidNullNameReference(UniquePropertyName, "Unique property for indexer cannot be null or empty string");
			
			//Check if the type contains the property name. If not throw exception.
			if(HasProperty(UniquePropertyName) == false)
			{
				//Throw an exception since the current type does not contains a property with specified name.
				throw new ArgumentException(_EntityType.ToString() + " entity type does not contain property " + UniquePropertyName);
			}

			//Check if the index with specified property is already there.If yes throw exception.
			if(Indexers[UniquePropertyName] == null)
			{
				//Create entry
				Hashtable htNewIndexer = new Hashtable();
				foreach (DictionaryEntry de in InnerHashtable)
				{
					Object PropertyValue = de.Value.GetType().GetProperty(UniquePropertyName).GetValue(de.Value, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);
					if(PropertyValue is String)
					{
						PropertyValue = PropertyValue.ToString().ToLower();
					}
					if(PropertyValue != null)
					{
						htNewIndexer[PropertyValue] = de.Key;
					}
				}
				Indexers[UniquePropertyName] = htNewIndexer;
			}
			else
			{
				//Index already present. Throw exception
				throw new IndexerAlreadyPresentException("Indexer with name " + UniquePropertyName + " is already present");
			}
		}

		/// <summary>
		/// From time to time, an index may become moot. This method
		/// should be used to get rid of those.
		/// </summary>
		/// <param name="UniquePropertyName">Name of the property to remove</param>
		public void RemoveIndexer(string UniquePropertyName)
		{
			//Validate argument
			ArgumentValidation.CheckForInvalidNullNameReference(UniquePropertyName, "Unique property for indexer cannot be null or empty string");

			//Check if has the property name
			if(Indexers[UniquePropertyName] != null)
			{
				//Remove the index
				Indexers.Remove(UniquePropertyName);
			}

			//No action taken if we didnt find the property name
		}

		#endregion

		#region Indexers, mutators and accessors
		/// <summary>
		/// Index to use to describe this class.
		/// </summary>
		public object this[string PropertyName, object PropertyValue]
		{
			get 
			{
				// Looks up through the named index when one exists; otherwise PropertyValue is
				// treated as a primary key.
				ArgumentValidation.CheckForInvalidNullNameReference(PropertyName, "Property Name cannot be null or empty");
				ArgumentValidation.CheckForNullReference(PropertyValue, "Property Value");

				//We need to find out whether the index has been created on the specified property name
				if(Indexers[PropertyName] != null)
				{
					//Yes, index has been created.Proceed
					Hashtable htIndexer = Indexers[PropertyName] as Hashtable;
					if(htIndexer.Count == 0)
					{
						return null;
					}
					else
					{
						//Get the primary key from the indexer hashtable (since its an index and not
						//the primary index we will have to do a double lookup)
						object localPropertyValue = PropertyValue;
						//The hashtable doesnt like strings with different case..so make them lowercase
						if(localPropertyValue is String)
						{
							// Index keys are stored lowercased, so string lookups ignore case;
							// primary keys are not lowercased.
							localPropertyValue = localPropertyValue.ToString().ToLower();
						}

						object PrimaryKeyValue = htIndexer[localPropertyValue];
						if(null == PrimaryKeyValue)
						{
							return null;
						}
						//Now use the primary key to get our value
						return InnerHashtable[PrimaryKeyValue];
					}
				}
				else
				{
					//Use the primary key to look up the table
					return InnerHashtable[PropertyValue];
				}


			}

			set
			{
				//Perform the default validation
				OnValidate(value);

				//Get the primary key value
				Object PrimaryKeyValue = value.GetType().GetProperty(_sPrimaryKey).GetValue(value, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);

				//Get the old value
				Object OldValue = InnerHashtable[PrimaryKeyValue];

				//Perform the on-set operation
				OnSet(OldValue, value);

				//Add to the hashtable..notice that since the primary key already
				//exists..the value will be over-written
				InnerHashtable[PrimaryKeyValue] = value;

				//Perform the on-set-complete operation
				try
				{
					// When OnSetComplete throws, the old entry is put back and the index tables
					// are left unchanged.
					OnSetComplete(OldValue, value);
				}
				catch (Exception)
				{
					//If any exception occurs, put the old value back..just a safety mechanism.
					InnerHashtable[PrimaryKeyValue]=OldValue;
					//Throw the exceptipon again so that it can be again handled by the calling routine.
					throw;
				}

				//Now take care of all the indexed hashtables
				foreach (string IndexName in Indexers.Keys)
				{
					//Get the hashtable
					Hashtable htIndexer = (Hashtable) Indexers[IndexName];
					
					if(OldValue != null)
					{
						//Get the old property value
						Object tempOldPropertyValue = OldValue.GetType().GetProperty(IndexName).GetValue(OldValue, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);

						//A massage to fool the Hashtable. Lowercase only for strings.
						Object OldPropertyValue = tempOldPropertyValue;
						if(OldPropertyValue is String)
						{
							OldPropertyValue = tempOldPropertyValue.ToString().ToLower();
						}
						//Remote the old property value
						htIndexer.Remove(OldPropertyValue);
					}

					//Get the new property value
					Object tempNewPropertyValue = value.GetType().GetProperty(IndexName).GetValue(value, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);

					//A massage to fool the hashtable. Lowercase only for strings
					Object NewPropertyValue = tempNewPropertyValue;
					if(NewPropertyValue is String)
					{
						NewPropertyValue = tempNewPropertyValue.ToString().ToLower();
					}
					//Add the new property value
					htIndexer[NewPropertyValue] = PrimaryKeyValue;
				}
			}
		}

		/// <summary>
		/// This version of Add() simulates a bulk insert operation where you may give it an entire
		/// keyed collection as argument and it will add that in one shot. The same fundamental principle will
		/// be applied across all the variations of Add methods.
		/// </summary>
		/// <param name="ICB">An indexed collection. The primary key will be obtained from the _sPrimaryKey property</param>
		public void Add(IndexedCollectionBase ICB)
		{
			//Some protection. Nothing sacred here.
			ArgumentValidation.CheckForNullReference(ICB, "Keys collection cannot be null or empty");

			//First raise an event
			OnBulkInsert(ICB);

			//Now actually add the item to the hashtable entry, one by one
			foreach (object o in ICB)
			{
				//Reflection - primary key value
				Object PrimaryKeyValue = o.GetType().GetProperty(_sPrimaryKey).GetValue(o, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);
				//Add to the "main" hashtable first
				InnerHashtable[PrimaryKeyValue] = o;

				//Add to each of the indexes
				foreach (string IndexName in Indexers.Keys)
				{
					//Get the property value for the current non-primary key property index. 
					Object tempPropertyValue = o.GetType().GetProperty(IndexName).GetValue(o, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);
					//Make changes - only for strings - to cover for case insensitivity ("foo" is same as "Foo" but not
					//to the Hashtable)
					Object PropertyValue = tempPropertyValue;
					if(PropertyValue is String)
					{
						PropertyValue = tempPropertyValue.ToString().ToLower();
					}

					//Now set the value 
					((Hashtable)(Indexers[IndexName]))[PropertyValue] = PrimaryKeyValue;
				}
			}

			//Raise the notification event OnBulkInsertComplete
			try
			{
				// Index entries added above are kept even when the completion hook fails; only the
				// main table entries are reassigned.
				OnBulkInsertComplete(ICB);
			}
			catch (Exception Ex) 
			{
				ExceptionPublisher.Publish(Ex);
				//Reset the hashtable entries if something goes wrong
				foreach (object o in ICB)
				{
					//Reflection - primary key value
					Object PrimaryKeyValue = o.GetType().GetProperty(_sPrimaryKey).GetValue(o, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);
					//Reset the entry in the "main" hashtable
					InnerHashtable[PrimaryKeyValue] = o;
				}
				throw;
			}
		}

		/// <summary>
		/// Every exception, including a failed insert-complete hook, is published and thrown again
		/// to the caller.
		/// </summary>
		public void Add(object key, object value)
		{
			try
			{
				ArgumentValidation.CheckForNullReference(key, "Key cannot be null or empty");
				OnValidate(value);
				OnInsert(value);


				//Add item to the hashtable
				InnerHashtable[key] = value;

				try
				{
					OnInsertComplete(value);
				}
				catch (Exception e)
				{
					ExceptionPublisher.Publish(e);
					//If any exception occurs remove the hashtable entry
					InnerHashtable.Remove(key);
					throw;
				}

				//Try to find the property(ies), if any and add them to the index-hashtable(s)
				foreach (string s in Indexers.Keys)
				{
					//Get the non-primady-key (index) property value
					Object tempPropertyValue = value.GetType().GetProperty(s).GetValue(value, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);

					//Massage the property value to remove the case sensitivity (just for strings)
					Object PropertyValue = tempPropertyValue;
					if(PropertyValue is String)
					{
						PropertyValue = tempPropertyValue.ToString().ToLower();
					}

					//Now set the value 
					((Hashtable)(Indexers[s]))[PropertyValue] = key;
				}

			}
			catch (Exception Ex)
			{
				//Handle the exception
				ExceptionPublisher.Publish(Ex);
				System.Console.WriteLine(Ex.Message);
				throw;
			}
		}

		public virtual void Clear()
		{
			OnClear();
			InnerHashtable.Clear();
			foreach (string s in Indexers.Keys)
			{
				((Hashtable)Indexers[s]).Clear();
			}
			OnClearComplete();
		}

		protected bool ContainsKey(object key)
		{
			// For strings, index lookups use the lowercased key; the main table uses the key as
			// given.
			ArgumentValidation.CheckForNullReference(key, "Key cannot be null or empty");

			//Since indexes are also put into the outer hashtable
			//we will not get lost here...
			//Should be fairly lean and mean.
			if(InnerHashtable.ContainsKey(key))
				return true;

			//Looks like our little hashtable did not contain the key, so try indices
			foreach (string s in Indexers.Keys)
			{
				//Get the hashtable
				Hashtable htIndexer = (Hashtable) Indexers[s];
				//also look for the key there. Like I said..make it case insensitive..by massaging embedded string-keys
				Object tempKey = key;
				if(tempKey is String)
				{
					tempKey = key.ToString().ToLower();
				}
				
				//Now look for the key
				if(htIndexer.ContainsKey(tempKey))
					return true;//No need to continue loop any more-found it!
			}

			return false;//...nope...sucks...should have found the key there.
		}

		protected bool ContainsValue(object value)
		{
			ArgumentValidation.CheckForNullReference(value, "Value cannot be null or empty");

			//Was it in our little hashtable? Note that we are looking for a value here,
			//not a key..so no messing stuff like upper-lower case required -especially
			//considering that the value can be an object and it doesnt always have
			//to be a string.
			if(InnerHashtable.ContainsValue(value))
				return true;

			//Looks like our little hashtable did not contain the key, so try indices
			foreach (string s in Indexers.Keys)
			{
				//Get the hashtable
				Hashtable htIndexer = (Hashtable) Indexers[s];

				//Now look for the key
				if(htIndexer.ContainsValue(value))
					return true;//No need to continue loop any more-found it!
			}

			return false;//...nope...sucks...should have found the key there.
		}

		protected bool Contains(object key)
		{
			ArgumentValidation.CheckForNullReference(key, "Key cannot be null or empty");

			//Same implementation as ContainsKey() above.
			//Since indexes are also put into the outer hashtable
			//we will not get lost here...
			//Should be fairly lean and mean.
			if(InnerHashtable.Contains(key))
				return true;

			//Looks like our little hashtable did not contain the key, so try indices
			foreach (string s in Indexers.Keys)
			{
				//Get the hashtable
				Hashtable htIndexer = (Hashtable) Indexers[s];
				//also look for the key there. Like I said..make it case insensitive..by massaging embedded string-keys
				Object tempKey = key;
				if(tempKey is String)
				{
					tempKey = key.ToString().ToLower();
				}
				
				//Now look for the key
				if(htIndexer.Contains(tempKey))
					return true;//No need to continue loop any more-found it!
			}

			return false;//...nope...sucks...should have found the key there.
		}

		public void Remove(IndexedCollectionBase ICB)
		{
			ArgumentValidation.CheckForNullReference(ICB, "Collection to remove cannot be null or empty");
			Object PrimaryKeyValue = null;

			//First raise an event
			OnBulkRemove(ICB);

			// An item is only removed if its primary key is present; index entries pointing to
			// that key are dropped first.
			foreach(object o in ICB)
			{
				//Get the primary key value
				PrimaryKeyValue = o.GetType().GetProperty(_sPrimaryKey).GetValue(o, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);
				//Make sure you remove all the index keys for this, same as we do for a single remove
				if(InnerHashtable.ContainsKey(PrimaryKeyValue))
				{
					foreach(string s in Indexers.Keys)
					{
						//Get each index
						Hashtable htIndices = (Hashtable) Indexers[s];
						//See if the current index has a corresponding value
						if(htIndices.ContainsValue(PrimaryKeyValue))
						{
							//Get the what is to be removed
							Object tempPropertyVale = o.GetType().GetProperty(s).GetValue(o, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);
							//Handle case insensitivity, for strings
							Object PropertyValue = tempPropertyVale;
							if(PropertyValue is String)
							{
								PropertyValue = tempPropertyVale.ToString().ToLower();
							}
							//Remove the value from the index
							htIndices.Remove(PropertyValue);
						}
					}
					//Remove from _this_ item
					InnerHashtable.Remove(PrimaryKeyValue);
				}
			}

			//Raise the completion event
			OnBulkRemoveComplete(ICB);			
		}

		public void Update(IndexedCollectionBase ICBOld, IndexedCollectionBase ICBNew)
		{
			ArgumentValidation.CheckForNullReference(ICBNew, "Collection to update cannot be null or empty");
			OnBulkUpdateStart(ICBOld, ICBNew);
			//Iterate through the second collection, removing
			//each item from our collection and adding that to 
			//the first collection. Later the client will use
			//ICBOld as the actual collection item instead of ICBNew
			foreach (object o in ICBNew)
			{
				//Get the primary key
				Object primaryKeyValue =  o.GetType().GetProperty(_sPrimaryKey).GetValue(o, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);
				//Look ahead of time to see if processing is required (perf)
				Object oldValue = InnerHashtable[primaryKeyValue];
				//Store the current value back to the collection
				ICBOld.Add(primaryKeyValue, oldValue);
				//as we are replacing the value for the current primary key first, we are indirectly updating the non-primary index(es), if any
				//required. Otherwise, we need to write some extra code to take care of the non-primary index(es) also.
				InnerHashtable[primaryKeyValue]=o;
				//Now for the indexes
				foreach (string IndexName in Indexers.Keys)
				{
					if(oldValue != null)
					{
						Object OldPropertyValue = oldValue.GetType().GetProperty(IndexName).GetValue(oldValue, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);
						if(OldPropertyValue is String)
						{
							OldPropertyValue = OldPropertyValue.ToString().ToLower();
						}
						((Hashtable)Indexers[IndexName]).Remove(OldPropertyValue);
					}
					//Get the property value: again for strings: make a lower-string (case-insensitivity)
					Object tempPropertyValue = o.GetType().GetProperty(IndexName).GetValue(o, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);
					Object PropertyValue = tempPropertyValue;
					if(PropertyValue is String)
					{
						PropertyValue = PropertyValue.ToString().ToLower();
					}

					((Hashtable)Indexers[IndexName])[PropertyValue] = primaryKeyValue;
				}
			}
			
			OnBulkUpdateComplete(ICBOld, ICBNew);
		}

		public void Remove(Object key)
		{
			ArgumentValidation.CheckForNullReference(key, "Key cannot be null or empty");

			
			//See if this something is present in our own hashtable
			//(not the innerHashtable)
			bool CanRemove = false;
			bool isIndexPresent = false;
			//in case its a non-primary key, we need to store the 
			//primary key, for now we are storing the object
			Object PKValue = null;

			//Look into the inner hashatable as well the index hashtables
			if(InnerHashtable.ContainsKey(key))
			{
				//Yehaw! We have on our hand!
				CanRemove = true;

				//So pass the value stored under the key
				PKValue = InnerHashtable[key];
			}
			else
			{
				//Try each of the indexes
				foreach (string s in Indexers.Keys)
				{
                    //Get the hashtable
					Hashtable htIndexer = (Hashtable)Indexers[s];
					//Get the tempkey
					Object tempKey = key;
					if(tempKey is String)
					{
						tempKey = key.ToString().ToLower();
					}
					//Check against the key
					if(htIndexer.ContainsKey(tempKey))
					{
						//We found a match...store the primary key
						PKValue = InnerHashtable[htIndexer[tempKey]];
						key = htIndexer[tempKey];
						isIndexPresent = true;
						break; //Just in case we have already found the value
					}
				}
			}


			//If you find the key..no need to go through this hashtable today - remove it
			if(CanRemove || isIndexPresent)
			{
				if(PKValue != null)
				{
					Object valueToBeDeleted = PKValue;
			
					OnValidate(valueToBeDeleted);
					OnRemove(valueToBeDeleted);
					//Walk through each link, and at every index, remove this value. Maybe an overkill to locate the value first
					//and then remove the link, but hey, we are taking pain to verify that the data is in a valid state
					foreach (string s in Indexers.Keys)
					{
						Hashtable htIndexer = (Hashtable) Indexers[s];
						//Now look for the key
						if(htIndexer.ContainsValue(key))
						{
							//Go ahead and locacte the actual property we are trying to delete...
							Object tempPropertyValue = PKValue.GetType().GetProperty(s).GetValue(PKValue, BindingFlags.Public | BindingFlags.GetProperty, null, null, null);
							//Handle String..make it invariant to case
							if(tempPropertyValue is String)
							{
								Object PropertyValue = tempPropertyValue.ToString().ToLower();
								htIndexer.Remove(PropertyValue);							
							}
							else //Normal alacrity straight through
								htIndexer.Remove(tempPropertyValue);							
						}
					}

					//Finally remove the same key (not PKValue) from this collection
					InnerHashtable.Remove(key);
					OnRemoveComplete(valueToBeDeleted);
					valueToBeDeleted = null;
				}
				//If for some reason we couldnt find the primary key in the inner
				//hashtable..ignore the remove
			}
		}
		#endregion

		#region Abstract Trigger implementations
		protected virtual void OnSet(Object oldValue, Object newValue)
		{
		}

		protected virtual void OnInsert(Object value)
		{
		
		}

		protected virtual void OnBulkUpdateStart(Object oldValue, Object newValue)
		{
		}

		protected virtual void OnBulkInsert(Object value)
		{
		}

		protected virtual void OnClear()
		{
		}

		protected virtual void OnRemove(Object value)
		{
		}

		protected virtual void OnBulkRemove(Object value)
		{
		}
		#endregion

		#region Virtual Trigger Implementations
		protected virtual void OnValidate(Object o)
		{
			if(null == o)
			{
				throw new ArgumentNullException("Object cannot be null");
			}
			// Exact type match is required; subclasses of _EntityType are rejected.
			if(o.GetType() != _EntityType)
			{
				//This must most always be enforced...since we are designing
				//a collection specifically for _sPrimaryKey,_EntityType
				throw new InvalidCastException("Object type mismatch. The entity type has to be the same as defined in the constructor");
			}
		}

		protected virtual void OnSetComplete(Object oldValue, Object newValue)
		{
		}

		protected virtual void OnInsertComplete(Object value)
		{
		}

		protected virtual void OnBulkInsertComplete(Object value)
		{
		}

		protected virtual void OnBulkUpdateComplete(Object oldValue, Object newValue)
		{
		}

		protected virtual void OnClearComplete()
		{
		}

		protected virtual void OnRemoveComplete(Object value)
		{
		}

		protected virtual void OnBulkRemoveComplete(Object value)
		{
		}

		protected virtual void OnIndexerInsert(string IndexedKeyName)
		{
		}
		#endregion

		#region "Private Functions"
		private void ProcessDelegate(Delegate del, params object[] args)
		{
			Delegate tmpDelegate = del;

			if(tmpDelegate == null) return;

			//Get the invocation list for this delegate
			Delegate[] delegates = tmpDelegate.GetInvocationList();

			//Process each of the delegates
			foreach(Delegate del1 in delegates)
			{
				InvokeDelegate(del1, args);
			}
		}

		private void InvokeDelegate(Delegate del, object[] args)
		{
			try
			{
				//Process each of the delegates
				ISynchronizeInvoke synInvoke = del.Target as ISynchronizeInvoke;

				if(synInvoke != null)
				{ //Is a control
					// Marshals to the control's thread when needed; each delegate's failure is
					// published and swallowed so the remaining delegates still run.
					if(synInvoke.InvokeRequired == false)
					{ //No need to invoke
						//Process the invocation
						del.DynamicInvoke(args);
					}
					else
					{ //Invoke on control
						try
						{
							synInvoke.Invoke(del, args);
						}
						catch(Exception Ex)
						{
							ExceptionPublisher.Publish(Ex);
						}
					}
				}
				else
				{ //Normal delegate
					//Process the invocation
					del.DynamicInvoke(args);
				}
			} //End Try
			catch(Exception ExGen)
			{ //Another exception handler
				ExceptionPublisher.Publish(ExGen);
			}
		}

		//Method to see if the type passed in through the constructor defines a property with specified name.
		private bool HasProperty(string PropertyName)
		{
			//Use Reflection to find the propety exists or not
			PropertyInfo propertyInfoToBeSearched = _EntityType.GetProperty(PropertyName);

			if(null == propertyInfoToBeSearched)
			{
				return false;
			}
		
			return true;
		}
		#endregion

		#region ICollection Members
		public bool IsSynchronized
		{
			get
			{
				return InnerHashtable.IsSynchronized;
			}
		}

		public int Count
		{
			get
			{
				return InnerHashtable.Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
			// Copies the stored items, not the key/value entries.
			InnerHashtable.Values.CopyTo(array, index);
		}

		public object SyncRoot
		{
			get
			{
				return InnerHashtable.SyncRoot;
			}
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			//Enumerate the values rather than the dictionary entries
			return InnerHashtable.Values.GetEnumerator();
		}

		#endregion
	}
}
