/*
 * Holds the registered IK solvers sorted by solveOrder and, in LateUpdate, solves each one in
 * ascending order with no child passed. Register ignores duplicates and sets the solver's
 * ikManager back-reference, which Unregister clears.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Jalrinor.Cs;

public class YxIkManager : SingletonScript<YxIkManager> {

	public List<YxIkSolver> ikSolvers = new List<YxIkSolver> ();

	public override void Awake () {
		base.Awake ();
	}

	void LateUpdate () {
		for (int i = 0; i < ikSolvers.Count; i++) {
			ikSolvers [i].OnSolve (null);
		}
	}

	public void Register (YxIkSolver solver) {
		if (!ikSolvers.Contains (solver)) {
			ikSolvers.Add (solver);
			solver.ikManager = this;
			ikSolvers.Sort ((YxIkSolver x, YxIkSolver y) => {
				return x.solveOrder - y.solveOrder;
			});
		}
	}

	public void Unregister (YxIkSolver solver) {
		if (ikSolvers.Contains (solver)) {
			ikSolvers.Remove (solver);
			solver.ikManager = null;
		}
	}

}
