// Stand-in for the NGUI widgets the scripts use.
public class UILabel
{
  public string text;
}

public class UISprite
{
}
