/*
 * An entry for a game in the content: the term and open flag it inherits, plus its game type key.
 */
using System;

[Serializable]
public class VallerexGame : VallerexBaseModel
{
    public VallerexGameType GameType;
}
