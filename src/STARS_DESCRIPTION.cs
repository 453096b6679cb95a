/*
 * One star level: icon, English and Arabic descriptions, Arabic name, and a criterion text paired
 * with a numeric value.
 */
using UnityEngine;

public class  STARS_DESCRIPTION
{
   
    public int ID { set; get; }
    public string ICON  { set; get; }  
    public string STAR_DESCRIPTION { set; get; } 
    public string STAR_AR_DESCRIPTION  { set; get; }
    public string ACHIEVEMENT_CRITERI  { set; get; }
    public int ACHIEVEMENT_VALUE  { set; get; }
    public string STAR_AR_NAME { set; get; }
    public string STAR_EN_DESCRIPTION { set; get; }
}
