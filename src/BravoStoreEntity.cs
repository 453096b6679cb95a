/*
 * Store item row naming a subject, region, parent id, item number and level, with diamond and coin
 * amounts.
 */
using UnityEngine;

public class BravoStoreEntity
{
    public string ID { get; set; }
    public string SUBJECT_ID { get; set; }
    public int REGION { get; set; }
    public string ITEM { get; set; }
    public string PARENT_ID { get; set; }
    public int DIAMOND { get; set; }
    public int COINS { get; set; }
    public int ITEM_NO { get; set; }
    public int ITEM_LEVEL { get; set; }
}
