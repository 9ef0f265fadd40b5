/*
 * Holds one selectable entry: an index, a data position, visibility and coded flags, a boxed type
 * value, selection flags and the text to display. One constructor builds plain "math" items and
 * the other builds object entities. Only the two selection flags can change after construction.
 * ToString gives the element name, and op_Equality matches items by index and data position only.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ConfigurationGui
{
    public class EntitySelectorItem
    {
        /// <summary>
        /// Stored unsigned, so a negative constructor argument wraps: -1 becomes 4294967295.
        /// </summary>
        private uint mEntityIndex;
        /// <summary>
        /// Stored unsigned and read back through an int cast by DataPosition, so -1 goes in, is
        /// stored as 4294967295 and comes out as -1.
        /// </summary>
        private uint mDataPosition;
        private bool mEntityVisible;
        private bool mIsCoded;
        /// <summary>
        /// Boxed value. It is null for items made by the math constructor.
        /// </summary>
        private ValueType mpEntityType;
        /// <summary>
        /// Neither selection flag is set by a constructor, so both start false until callers set
        /// them.
        /// </summary>
        private bool mSelected;
        private bool mNewlySelected;
        private string mElementName;

        // Object entity specifics
        private string mpEntityName;

        //math constructor
        public EntitySelectorItem(int pDataPosition, string pElementName, [MarshalAs(UnmanagedType.U1)] bool pIsCoded)
        {            
            // Math items always get index 0, so one compares equal to an object entity with index
            // 0 at the same data position.
            mEntityIndex = 0;
            mDataPosition = (UInt32)pDataPosition;
            mEntityVisible = true;
            // Only this constructor sets the coded flag; object entities keep the default false.
            mIsCoded = pIsCoded;
            mpEntityType = null;
            mElementName = pElementName;
            // Empty rather than null, so EntityName never returns null for math items.
            mpEntityName = "";
        }

        // Object entity constructor
        public EntitySelectorItem(int pEntityIndex, int pDataPosition, [MarshalAs(UnmanagedType.U1)] bool pEntityVisible, ValueType ppEntityType, 
        		string pElementName, string ppEntityName)
        {
            mEntityIndex = (UInt32)pEntityIndex;
            mDataPosition = (UInt32)pDataPosition;
            mEntityVisible = pEntityVisible;
            mpEntityType = ppEntityType;
            mElementName = pElementName;
            mpEntityName = ppEntityName;
        }

        public UInt32 EntityIndex
        {
            get
            {
                return (mEntityIndex);
            }
        }

        public int DataPosition
        {
            get
            {
                return ((int)mDataPosition);
            }
        }

        public bool EntityVisible
        {
            // The bool is marshalled as a single byte for native callers.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (mEntityVisible);
            }
        }

        public bool IsCoded
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (mIsCoded);
            }
        }

        public ValueType EntityType
        {
            get
            {
                return (mpEntityType);
            }
        }

        public bool Selected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (mSelected);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mSelected = value;
            }
        }

        public bool NewlySelected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (mNewlySelected);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mNewlySelected = value;
            }
        }

        public string EntityName
        {
            get
            {
                return (mpEntityName);
            }
        }

        /// <summary>
        /// Controls that show objects through ToString display the element name.
        /// </summary>
        public override string ToString()
        {
            return (mElementName);
        }
        /// <summary>
        /// Return the status of the equality comparison between this position and another
        /// </summary>
        /// <param name="ppSecondItem">The item to compare with this one</param>
        /// <returns>True if all fields are the same false if any one is different</returns>
        [SpecialName]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool op_Equality(EntitySelectorItem ppSecondItem)
        {
            // Do a null check on ppSecondItem
            if (ReferenceEquals(ppSecondItem, null))
            {
                // A null argument gives false instead of throwing.
                return (false);
            }
            
            // The second item is not null
            // Do a comparison of the index and stream position
            if ((mEntityIndex == ppSecondItem.mEntityIndex) && (mDataPosition == ppSecondItem.mDataPosition))
            {
                // Visibility, names, type and selection flags are not compared, so two items that
                // differ only in name are equal.
                return (true);
            }

            // The positions were different
            return (false);
        }
    }
}
