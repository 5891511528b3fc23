using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class LambdaTest : MonoBehaviour
{
    private delegate void MyTest(int arg1,int arg2);

    private static MyTest amb;

    void Start()
    {
        // Parameter types are inferred as int from the MyTest delegate signature.
        MyTest m = (test1,test2) =>
        {
            Debug.Log(test1 + test2);
        };
        // Logs 3: the ints are summed, not concatenated.
        m(1, 2);
    }
}
