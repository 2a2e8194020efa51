/*
 * Generic listener callback taking an event type string and a payload.
 */
namespace DragonBones
{
	public delegate void ListenerDelegate<T>(string type, T eventObject);
}
