using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Specialized;

namespace Viewer3d
{
    /// <summary>
    /// Keyed cache of arbitrary objects backed by a HybridDictionary, plus a generator for random
    /// key strings built from a fixed character set. Lookups compare keys by ordinal string value.
    /// </summary>
    public class Viewer3dCache
    {
        /// <summary>
        /// Public Constructor
        /// </summary>
        public Viewer3dCache(int pInitialSize)
        {
            //
            // Initialized the date members
            //
            mpCache = new HybridDictionary(pInitialSize);

            //
            // Creates a new instance of the RNGCryptoServiceProvider
            //
            mpCryptoProvider = new RNGCryptoServiceProvider();
        }

        /// <returns>
        /// Returns number of items currently in cache
        /// </returns>
        public int CacheItemCount()
        {
            return (mpCache.Count);
        }

        //**********************************************************************
        /// <summary>
        /// Adds an item to the cache
        /// </summary>
        /// <param name="ppKey">String to identify item</param>
        /// <param name="ppItem">Item to be cached</param>
        /// <returns>Returns false if key already exists</returns>
        //**********************************************************************
        public bool AddItem(string ppKey, System.Object ppItem)
        {
            // Stays false unless the Add call below succeeds, so a duplicate key reports false
            // rather than throwing.
            bool e = false;

            //
            // Attempt to add item to cache
            //
            try
            {
                // HybridDictionary.Add throws ArgumentException on a duplicate key and
                // ArgumentNullException on a null key. Only the first is caught here, so a null
                // key propagates to the caller.
                mpCache.Add(ppKey, ppItem);
                e = true;
            }
            catch (ArgumentException)
            {
                e = false;
            }

            return e;
        }

        //**********************************************************************
        /// <summary>
        /// Replaces the item in the cache if the item already exists.
        /// </summary>
        /// <param name="ppKey">String to identify item</param>
        /// <param name="ppItem">Item to be cached</param>
        //**********************************************************************
        public bool ReplaceItem(string ppKey, System.Object ppItem)
        {
            bool e;
            //
            // Check if key already exists.
            //
            if (mpCache.Contains(ppKey))
            {
                // The indexer overwrites the existing entry in place, so the item count does not
                // change.
                mpCache[ppKey] = ppItem;
                e = true;
            }
            else
            {
                // Falls through to AddItem when the key is absent, so ReplaceItem acts as an
                // upsert and returns true in both branches for a non-null key.
                e = AddItem(ppKey, ppItem);
            }

            return (e);
        }

        //**********************************************************************
        /// <summary>
        /// Fetches an item from the cache
        /// </summary>
        /// <param name="ppKey">String to identify item</param>
        /// <returns>Returns the cached item (null if not found)</returns>
        //**********************************************************************
        public System.Object FetchItem(string ppKey)
        {
            // Contains is checked first so a missing key yields null explicitly. A stored null
            // item is also returned as null, so the two cases look the same to the caller.
            if (mpCache.Contains(ppKey))
            {
                return (mpCache[ppKey]);
            }

            return (null);
        }

        //**********************************************************************
        /// <summary>
        /// Removes an item from the cache.
        /// </summary>
        /// <param name="ppKey">String to identify item</param>
        /// <returns>Returns false is item was not found</returns>
        //**********************************************************************
        public bool RemoveItem(string ppKey)
        {
            if (mpCache.Contains(ppKey))
            {
                // Removal is guarded by Contains only so the method can report whether anything
                // was removed. Remove itself does nothing for a missing key.
                mpCache.Remove(ppKey);
                return (true);
            }

            return (false);
        }

        //**********************************************************************
        /// <summary>
        /// Checks for the existence of an item in the cache
        /// </summary>
        /// <param name="ppKey">String to identify item</param>
        /// <returns>Returns true if key exists in cache</returns>
        //**********************************************************************
        public bool ContainItem(string ppKey)
        {
            return (mpCache.Contains(ppKey));
        }

        //**********************************************************************
        /// <summary>
        /// Clear the cache contents
        /// </summary>
        //**********************************************************************
        public void ClearCache()
        {
            mpCache.Clear();
        }

        //**********************************************************************
        /// <summary>
        /// Generates a unique key using the RNGCryptoServiceProvider
        /// </summary>
        /// <param name="pKeyLenght"> Lenght of the key</param>
        /// <returns> Returns unique key </returns>
        //**********************************************************************
        public string GetUniqueKey(int pKeyLenght)
        {
            return (GenerateUniqueKey(pKeyLenght));
        }

        /// <summary>
        /// Private helper to do the unique key generation.
        /// </summary>
        /// <param name="pKeyLenght">length of key string to generate</param>
        private String GenerateUniqueKey(int pKeyLenght)
        {
        	// The key length equals the byte count, one character per random byte. A length of
        	// zero gives an empty string, and a negative length throws when the array is
        	// allocated.
        	int i;

            //
            // Create a byte array of bytes for random key generation
            //
            byte[] lrandomNumber = new byte[pKeyLenght];

            //
            // Generate a random number array
            //
            mpCryptoProvider.GetNonZeroBytes(lrandomNumber);

            // GetNonZeroBytes never yields 0, so every byte is in the range 1 to 255 before the
            // modulo is applied.
            StringBuilder lrandomKey = new StringBuilder(pKeyLenght);

            //
            // Get the random key from Random number
			// Create a key with usable characters
            //
            
	    	i = 0;
			// The guard skips the do-while when the length is zero, because a do-while body always
			// runs at least once.
			if (i < lrandomNumber.Length)
			{
			do {
				byte lrandom = lrandomNumber[i];

				// The modulus is Length-1, which is 61 for this 62-character set, so the index
				// runs from 0 to 60 and the last character ('Z') is never chosen. Example: byte
				// 200 % 61 = 17, which selects 'r'. Because 255 is not a multiple of 61, low
				// indexes come up slightly more often. ToCharArray also allocates a new array for
				// every character.
				lrandomKey.Append(spUsableCharacter.ToCharArray()[lrandom 
					% (spUsableCharacter.Length-1)]);

				i = i + 1;
			} while(i < lrandomNumber.Length);

			}
            return (lrandomKey.ToString());
        }

        private HybridDictionary mpCache; //!< Cache to hold arbitrary items
        private RNGCryptoServiceProvider mpCryptoProvider;
        /// <summary>
        /// The order of this set fixes which character each remainder maps to. Reordering or
        /// resizing it changes every generated key and the modulus used above.
        /// </summary>
        static string spUsableCharacter = "abcdefghijklmnopqrstuvwxyz1234567890" +
			"ABCDEFGHIJKLMNOPQRSTUVWXYZ"; //!< list of allowable characters in the key	



    }
}
