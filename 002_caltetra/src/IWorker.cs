/*
 * Worker that takes image requests, loaded file paths and native texture ids after Start.
 */
using UnityEngine;



public interface IWorker
{
	void Start();
    void AddRequest(IRequest request);
    void OnFileLoad(string path);

    void OnGetNativeTexId(int texPtr);
}
