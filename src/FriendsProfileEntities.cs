/*
 * One friend link for a student: the student and mate ids, the mate's two names and an avatar.
 */
using UnityEngine;

public class FriendsProfileEntities
{
    public int STDUENT_ID { set; get; }
    public int MATE_ID { set; get; }
    public string MATE_name { set; get; }
    public string MATE_ARABIC_NAME { set; get; }
    public string AVATAR { set; get; }
   }
