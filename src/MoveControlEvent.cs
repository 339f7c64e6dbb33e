/*
 * An event type that carries MoveInfo values through CompositePresentationEvent's subscribe and
 * publish list.
 */
namespace ObriRa.Common
{
    public class MoveControlEvent : CompositePresentationEvent<MoveInfo>
    {
    }
}
