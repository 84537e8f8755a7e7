namespace lolprotocol
{
  // CSActorListReq.flag bits naming the actor parts to send back (1 heroes, 2 skills, 4 equips, 8 signs, 16 items, 256 base info); user_gift: every part an item id can name, the currencies' base info too
  public static class SyncKey
  {
    public const int user_gift = 287;
  }
}
