/*
 * Base for components that try to open a game or a lego. Subclasses implement TryOpenContent and
 * report through TryContentOpen, a static event shared by all openers, with the content type and
 * whether it was already open. DbControll is fetched in Start, so a subclass that overrides Start
 * must call the base.
 */
using UnityEngine;

public abstract class VallerexContentOpener : EvsatraBehaviour
{
    protected DbControll DbControll;

    public delegate void OpenContent(ContentType contentType, bool contentIsOpen);

    public static event OpenContent TryContentOpen;

    public abstract void TryOpenContent();

    protected virtual void Start()
    {
        DbControll = Singleton<DbControll>.Instance;
    }

    protected static void OnTryContentOpen(ContentType contentType, bool contentIsOpen)
    {
        if(TryContentOpen != null)
        {
            TryContentOpen(contentType, contentIsOpen);
        }
    }
}
