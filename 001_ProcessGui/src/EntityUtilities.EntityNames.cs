public unsafe partial class EntityUtilities
{
    /// <summary>
    /// The entity's name; with pNewNameIfEmpty an entity that has no name yet shows the name
    /// GetNewEntityName would give it. A null entity has an empty name.
    /// </summary>
    public static string GetEntityName(void* ppEntity, void* ppPrimarySection, bool pNewNameIfEmpty)
    {
        if (ppEntity == null)
        {
            return "";
        }
        string lpName = NativeEntities.GetName(ppEntity);
        if (pNewNameIfEmpty && lpName.Length == 0)
        {
            return EntityUtilities.GetNewEntityName(ppEntity, ppPrimarySection);
        }
        return lpName;
    }

    /// <summary>
    /// The entity's type followed by the lowest number that no entity of the section is named
    /// with, for example "Plane 2" when "Plane 1" is taken.
    /// </summary>
    public static string GetNewEntityName(void* ppEntity, void* ppPrimarySection)
    {
        string lpType = NativeEntities.GetEntityType(ppEntity).ToString();
        int lCount = NativeEntities.GetEntityCount((ScanSection*)ppPrimarySection);
        for (int lNumber = 1; ; lNumber++)
        {
            string lpName = lpType + " " + lNumber;
            bool lTaken = false;
            for (uint i = 0; i < lCount && !lTaken; i++)
            {
                lTaken = NativeEntities.GetName(NativeEntities.GetEntity((ScanSection*)ppPrimarySection, i)) == lpName;
            }
            if (!lTaken)
            {
                return lpName;
            }
        }
    }

    /// <summary>
    /// An empty name gives the entity back its generated name (see GetEntityName).
    /// </summary>
    public static void RenameEntity(void* ppEntity, string ppNewName, void* ppPrimarySection)
    {
        if (ppEntity != null)
        {
            NativeEntities.SetName(ppEntity, ppNewName);
        }
    }
}
