/*
 * Button behaviour contract: two actions plus an IEnumerator coroutine that deactivates.
 */
using UnityEngine;
using System.Collections;
public interface IButtonWork
{
    void DoSome();
    void DoSome2();
    IEnumerator SetUnActive();
}
