/*
 * Image request callback that receives the resulting Sprite.
 */
using UnityEngine;

public interface IRequest
{
    void OnImageGet(Sprite sprite);
}
